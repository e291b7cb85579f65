/*
 * Maps fixed command words to handlers that run inside this client instead of going to the server.
 * GMWidget passes the whole typed text to SendAction. An exact key match runs the handler and
 * returns true, so the widget closes without sending anything over the network. The single
 * instance is built on first access to Instance, and Init fills the table once during
 * construction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GMExclusiveActions
{
    private static GMExclusiveActions m_Instance;
    private Dictionary<string, Action> m_dic;
    private DataManager m_dataMgr;

    /// <summary>
    /// 独有的指令集
    /// </summary>
    public GMExclusiveActions()
    {
        m_dic = new Dictionary<string, Action>();
        // DataManager.Instance is read once here, so later handlers use whatever instance existed
        // when this object was first created.
        m_dataMgr = DataManager.Instance;
        Init();
    }
    private void Init()
    {
        AddAction("time", OnLookTime);
        AddAction("?", OnOpenHelpPanel);
        AddAction("quit", OnQuitRMServerUI);
        AddAction("clearlogs", OnClearLogs);
        AddAction("logslen", OnLookLogsLength);
        AddAction("judgemessages", OnLookAllJudgeMessages);
        AddAction("testwarning", OnTestWarning);
    }
    public static GMExclusiveActions Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GMExclusiveActions();
            }
            return m_Instance;
        }
    }

    private void AddAction(string _name, Action _del)
    {
        if (m_dic.ContainsKey(_name))
        {
            Delegate.Combine(m_dic[_name], _del);
        }
        else
        {
            m_dic.Add(_name, _del);
        }
    }

    /// <summary>
    /// 发送消息，如果存在这个指令返回true，让GM毁灭。
    /// </summary>
    /// <param name="_com"></param>
    public static bool SendAction(string _com)
    {
        // Matching is exact and ordinal. "time" runs OnLookTime, but "Time" or "time " returns
        // false and GMWidget then sends it to the server as a normal command.
        if (Instance.m_dic.ContainsKey(_com))
        {
            Instance.m_dic[_com]();
            return true;
        }
        return false;
    }
    #region GM具体实现方式

    private void OnQuitRMServerUI()
    {
        Application.Quit();
    }
    private void OnOpenHelpPanel()
    {
        PannelManager.CreatePannel("Prefabs/PannelWidget/GMHelpPanel", true);
    }
    private void OnLookTime()
    {
        UIWidgetFactory.ShowMessageBox(DateTime.Now.ToString());
    }
    private void OnClearLogs()
    {
        LogManager.Instance.ClearLogs();
    }

    private void OnLookLogsLength()
    {
        UIWidgetFactory.ShowMessageBox("当前有" + LogManager.Instance.GetLogItemLen(1) + "行日志");
    }
    private void OnLookAllJudgeMessages()
    {
        // Each entry becomes a numbered line, so two comments give "0、first\r\n1、second\r\n". A
        // null array returns before any box is shown.
        string str = string.Empty;
        if (m_dataMgr.judgeCommentArr == null)
        {
            return;
        }
        for (int i = 0; i < m_dataMgr.judgeCommentArr.Length; i++)
        {
            str += i + "、";
            str += m_dataMgr.judgeCommentArr[i];
            str += "\r\n";
        }
        var MBGameObj = UIWidgetFactory.ShowMessageBox(str);
        var MB = MBGameObj.GetComponent<MessageBox>();
        MB.text_msg.fontSize = 2.5f;
    }

    private void OnTestWarning()
    {
        // Sends 200 warning commands, alternating red and blue, through the normal SendGMComment
        // path and its gates.
        for (int i = 0; i < 100; i++)
        {
            GMWidget.SendGMComment("-warning red 1 0");
            GMWidget.SendGMComment("-warning blue 1 0");
        }
    }
    #endregion
}

/*
 * Provides the mode selection panel. Each button sends a "-mode" GM command with its SystemValue
 * constant, but only while progress is PROGRESS_PRE_MATCH; in any other stage it shows a message
 * and sends nothing. On Start, the button for the current DataManager.GameMode gets the clicked
 * sprite, and this highlight is not redone after a switch made from this panel.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameModeWidget : MonoBehaviour
{
    public ComplexBtn btn_standard;//标准赛制
    public ComplexBtn btn_icra;//ICRA
    /// <summary>
    /// Sends TEACHINGSYSTEM and is the button highlighted for that mode.
    /// </summary>
    public ComplexBtn btn_techChan;//挑战赛
    public ComplexBtn btn_student;//青少年赛制
    public ComplexBtn btn_customA;//自定义a
    public ComplexBtn btn_customB;//b
    /// <summary>
    /// Maps to SystemValue.CUSTOMC, the mode GameModeBtn labels "1V1".
    /// </summary>
    public ComplexBtn btn_individual;//个人赛

    private DataManager m_dataMgr;//数据管理类
    private SpritesManager m_spMgr;//图片管理类
    void Start()
    {
        // Listeners are attached before the managers are fetched, which works because they only
        // run on later clicks.
        InitButtonCallback();
        m_dataMgr = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
        ShowHighLight();
    }

    void InitButtonCallback()
    {
        btn_standard.AddListener(OnStandardMode);
        btn_icra.AddListener(OnICRAMode);
        btn_techChan.AddListener(OnTechChanllengeMode);
        btn_student.AddListener(OnStudentMode);
        btn_customA.AddListener(OnCustomAMode);
        btn_customB.AddListener(OnCustomBMode);
        btn_individual.AddListener(OnIndividualMode);
    }

    void OnStandardMode()
    {
        // Every handler applies this guard, reading progress from DataManager at click time.
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            LogErorr();//开始之后，无法再切换
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.STANDARDSYSTEM);
        // The message appears right after the command is sent, without waiting for GameMode in
        // DataManager to change.
        UIWidgetFactory.ShowMessageBox("Switched to Standard Competition rulesSystem");
    }

    void OnICRAMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            //开始之后，无法再切换
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.ICRASYSTEM);
        UIWidgetFactory.ShowMessageBox("Switched to ICRA");
    }

    void OnTechChanllengeMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            //开始之后，无法再切换
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.TEACHINGSYSTEM);
        UIWidgetFactory.ShowMessageBox("Switched to Technical Challenge System");
    }

    void OnStudentMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            //开始之后，无法再切换
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.STUDENTSYSTEM);
        UIWidgetFactory.ShowMessageBox("Switched to Competition System for Student");
    }

    void OnCustomAMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            //开始之后，无法再切换
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.CUSTOMA);
        UIWidgetFactory.ShowMessageBox("Switched to Custom A");
    }

    void OnCustomBMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            LogErorr();//开始之后，无法再切换
            return;
        }
        GMWidget.SendGMComment("-mode {0}", SystemValue.CUSTOMB);
        UIWidgetFactory.ShowMessageBox("Switched to Custom B");
    }

    void OnIndividualMode()
    {
        if (m_dataMgr.progress != Progress.PROGRESS_PRE_MATCH)
        {
            //开始之后，无法再切换
            LogErorr();
            return;
        }
        // CUSTOMC is sent here, the same constant that GameModeBtn shows as "1V1".
        GMWidget.SendGMComment("-mode {0}", SystemValue.CUSTOMC);
        UIWidgetFactory.ShowMessageBox("Switched to Technical Challenge");
    }

    //记录错误
    void LogErorr()
    {
        // Shared by all seven handlers when a switch is attempted outside the ready stage.
        UIWidgetFactory.ShowMessageBox("The competition system can only be switched when it is in the ready stage");
    }
    //根据赛制呈现高亮
    void ShowHighLight()
    {
        // Only one button is changed, and only to the clicked sprite; the others keep their prefab
        // sprites, and a GameMode with no case highlights none.
        switch (m_dataMgr.GameMode)
        {
            case SystemValue.STANDARDSYSTEM:
                btn_standard.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.ICRASYSTEM:
                btn_icra.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.TEACHINGSYSTEM:
                btn_techChan.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.STUDENTSYSTEM:
                btn_student.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.CUSTOMA:
                btn_customA.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.CUSTOMB:
                btn_customB.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case SystemValue.CUSTOMC:
                btn_individual.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;

        }
    }
}

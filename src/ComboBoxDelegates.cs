/*
 * Turns a Delegates value from a combo box item into an action that sends one GM command through
 * GMWidget and then closes the topmost panel with PannelManager.DestroyPannel. The handlers live
 * on one lazily made instance. ComboboxItem keeps an item's text and Delegates value and shows the
 * text in its parent ComboBoxWidget.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using static ThreadPool;
using DG.Tweening;

//委托名称
public class ComboBoxDelegates
{
    private static ComboBoxDelegates m_Instance;//单例实例

    private ComboBoxDelegates() { }
    public static ComboBoxDelegates Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ComboBoxDelegates();
            }
            return m_Instance;
        }
    }
    //获取相应Action
    public static Action GetAction(Delegates delName)
    {
        // Delegates.free, for instance, gives OnSendFree, which sends "-free". A value without a
        // case gives null, so callers must check before invoking.
        switch (delName)
        {
            case Delegates.pre:
                return Instance.OnSendPro;
            case Delegates.free:
                return Instance.OnSendFree;
            case Delegates.start:
                return Instance.OnSendStart;
            case Delegates.check:
                return Instance.OnSendCheck;
            case Delegates.validate:
                return Instance.OnSendValidate;
        }
        return null;
    }

    //发送pre
    void OnSendPro()
    {
        GMWidget.SendGMComment("-pre");
        PannelManager.DestroyPannel();
    }
    //发送free指令
    void OnSendFree()
    {
        GMWidget.SendGMComment("-free");
        PannelManager.DestroyPannel();
    }
    //发送start指令
    void OnSendStart()
    {
        GMWidget.SendGMComment("-start");
        PannelManager.DestroyPannel();
    }
    //发送check
    void OnSendCheck()
    {
        GMWidget.SendGMComment("-check");
        PannelManager.DestroyPannel();
    }
    //发送validate
    void OnSendValidate()
    {
        GMWidget.SendGMComment("-validate");
        PannelManager.DestroyPannel();
    }
}
[Serializable]
public class ComboboxItem
{
    /// <summary>
    /// Hidden in the inspector, so code must set it before ShowThisItem calls through it.
    /// </summary>
    [HideInInspector]
    public ComboBoxWidget parent;
    public string itemText;//item显示文本
    public Delegates itemDelegate;//委托名称
    //显示
    public void ShowThisItem()
    {
        parent.ShowItemStr(itemText);
    }
}

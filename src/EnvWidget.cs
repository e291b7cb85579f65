/*
 * Collects per-device error text from the field-device widgets, shows it on one status label and
 * sets m_data.env_exception. Start stores the instance in a static field that the static AddError
 * writes through, so errors posted before Start are dropped. Each frame, UpdateErrorLabel joins
 * the non-empty entries. CheckEnvOnline may then show a masked offline warning, at most once per
 * prepare stage and once per game start, until GameProgressNotify events rearm it. Buttons open
 * the related device panels.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class EnvWidget : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Until then AddError does nothing.
    /// </summary>
    static EnvWidget m_self;
    public ComplexBtn openSupply;
    public ComplexBtn openRune;
    public ComplexBtn openAirport;
    public ComplexBtn openSafety;
    public ComplexBtn openExchange;

    public TMPro.TextMeshPro errorLabel;

    /// <summary>
    /// Indexed by EnvId values, with length EnvId.Max. Slot 0 is never written or read.
    /// </summary>
    string[] errorArr;

    private DataManager m_data = null;

    /// <summary>
    /// One-shot flags. Each is cleared after its warning shows and set again when the matching
    /// progress notification arrives.
    /// </summary>
    private bool check_in_prepare;
    private bool check_in_game;
    // Start is called before the first frame update
    void Start()
    {
        m_self = this;
        m_data = DataManager.Instance;
        errorArr = new string[EnvId.Max];

        openRune.AddListener(OnOpenRunePanel);
        openSafety.AddListener(OnOpenSafetyPanel);
        openSupply.AddListener(OnOpenSupplyPanel);
        openAirport.AddListener(OnOpenAirportPanel);
        openExchange.AddListener(OnOpenExchange);

        check_in_prepare = true;
        check_in_game = true;
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, new Action<GameProgressNotify>(OnGameProgressNotify));
    }

    void OnGameProgressNotify(GameProgressNotify ev)
    {
        // Other progress values leave both flags alone.
        if(ev.curProgress == (byte)GameProgress.GameProgress_GameStart)
        {
            check_in_game = true;
        }
        else if(ev.curProgress == (byte)GameProgress.GameProgress_PrepareStage)
        {
            check_in_prepare = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        UpdateErrorLabel();
        CheckEnvOnline();
    }

    void CheckEnvOnline()
    {
        // The prepare warning fires only while leftTime is between 3 and 30 inclusive, so at 30 or
        // 3 but not at 31 or 2.
        if (check_in_prepare && m_data.progress == (byte)GameProgress.GameProgress_PrepareStage &&
            m_data.leftTime <= 30 && m_data.leftTime >=3 && !CheckAllDeviceOnline())
        {
            UIWidgetFactory.ShowMessageBoxStaticMask(string.Format("场地道具离线，请及时处理"));
            check_in_prepare = false;
        }

        // There is no time window here: any frame during game start with a device offline shows
        // the warning once.
        if(check_in_game && m_data.progress == (byte)GameProgress.GameProgress_GameStart && !CheckAllDeviceOnline())
        {
            UIWidgetFactory.ShowMessageBoxStaticMask(string.Format("场地道具离线，请及时处理"));
            check_in_game = false;
        }
    }
    public static void AddError(byte envId, string text)
    {
        // Calls made before Start, or with ids outside 1 to 24, are ignored. An empty text clears
        // the device's entry.
        if(m_self == null || m_self.errorArr == null)
        {
            return;
        }
        if(envId<=EnvId.Min || envId >= EnvId.Max)
        {
            return;
        }
        if(m_self.errorArr[envId] == text)
        {
            return;
        }
        m_self.errorArr[envId] = text;
    }
    void UpdateErrorLabel()
    {
        // Each entry gets a trailing space, so entries "A" and "B" give "A B ".
        StringBuilder builder = new StringBuilder();
        for(int i = 1; i < EnvId.Max; i++)
        {
            if(errorArr[i] == null)
            {
                continue;
            }
            if(errorArr[i] == string.Empty)
            {
                continue;
            }
            builder.Append(errorArr[i] + " ");
        }
        string total = builder.ToString();
        // With no errors the label shows green text. An offline device also adds red text and sets
        // env_exception. Any error text sets env_exception whatever the online state.
        if(total == string.Empty)
        {
            errorLabel.text = "<#00FF00FF>所有在线场地设备无异常</color>";
            if(!CheckAllDeviceOnline())
            {
                m_data.env_exception = true;
                errorLabel.text += "<#FF0000FF> ,存在离线设备</color>";
            }
            else
            {
                m_data.env_exception = false;
            }
        }
        else
        {
            m_data.env_exception = true;
            errorLabel.text = builder.ToString();
        }
       
    }

    public bool CheckAllDeviceOnline()
    {
        bool isAllOnline = true;
        // A missing entry among these seven makes the whole check false without reading further.
        if(m_data.runeInfo[1] == null || m_data.runeInfo[2] == null 
            || m_data.supplyStatus[1] == null || m_data.supplyStatus[2] == null 
            ||m_data.gripper == null 
            || m_data.exchangeInfoPro[1] == null ||m_data.exchangeInfoPro[2] == null)
        {
            return false;
        }
        // Every group is checked even after one fails. The result stays true only if every listed
        // device reports online.
        if (m_data.runeInfo[1].connect != (int)offlineState.online || m_data.runeInfo[2].connect != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.supplyStatus[1].connect != (int)offlineState.online || m_data.supplyStatus[2].connect != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.supplyStatus[3].connect != (int)offlineState.online || m_data.supplyStatus[4].connect != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.gripper.isconnect != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.exchangeInfoPro[1].is_online != (int)offlineState.online || m_data.exchangeInfoPro[2].is_online != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.flycat[1].online != (int)offlineState.online || m_data.flycat[2].online != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.baseRobotDevStatus[1].online != (int)offlineState.online || m_data.baseRobotDevStatus[2].online != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.outpostDevStatus[1].online != (int)offlineState.online || m_data.outpostDevStatus[2].online != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        if (m_data.siloDevStatus[1].online != (int)offlineState.online || m_data.siloDevStatus[2].online != (int)offlineState.online)
        {
            isAllOnline = false;
        }
        return isAllOnline;
    }
    void OnOpenSupplyPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/SupplyInfoWidget", true);
    }
    void OnOpenRunePanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/RunePanel", true);
    }
    void OnOpenAirportPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/flycat2022", true);
    }

    void OnOpenExchange()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/Exchange", true);
    }
    void OnOpenSafetyPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/flycat2022", true);
    }
}

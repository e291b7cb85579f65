/*
 * Compact flycat widget. Its reset, claim and stop buttons send -flycat GM commands with teamid.
 * Each frame, Update refreshes the online sprite and battery text, and sends an error line to
 * EnvWidget under the red or blue flycat env id.
 */
using UnityEngine;
using TMPro;

public class FlycatMain : MonoBehaviour
{
    public FlycateIndex flycatindex;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;

    public ComplexBtn BtnReset;
    public ComplexBtn BtnClaim;
    public ComplexBtn BtnStop;
    public TextMeshPro battery;

    int m_connect = 0;
    DataManager m_data;
    private int teamid;
    private string envName;
    void Start()
    {
        m_data = DataManager.Instance;
        teamid = (int)flycatindex;
        // teamid 0 is labelled red and any other value blue, while GetEnvId maps only 0 and 1.
        if (teamid == 0)
        {
            envName = "红方飞猫";
        }
        else
        {
            envName = "蓝方飞猫";
        }
        BtnReset.AddListener(OnBtnReset);
        BtnClaim.AddListener(OnBtnClaim);
        BtnStop.AddListener(OnBtnStop);
    }

    private void OnBtnStop()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 3", teamid));
        Debug.Log(string.Format("-flycat {0} 3", teamid));
    }
    private void OnBtnReset()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 1", teamid));
        Debug.Log(string.Format("-flycat {0} 1", teamid));
    }
    private void OnBtnClaim()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 2", teamid));
        Debug.Log(string.Format("-flycat {0} 2", teamid));
    }

    void Update()
    {
        UpdateConnectState();
        UpdateBatteryState();
        UpdateError();
    }

    private void UpdateError()
    {
        string str = string.Empty;
        if (m_data.flycat[(int)flycatindex + 1].ctrl_state == 1)
        {
            str = "遥控器控制";
        }
        // A sys_state of 2 overrides the remote-control text, so only one reason is shown; e.g.
        // red with ctrl_state 1 alone gives "[红方飞猫:遥控器控制]".
        if (m_data.flycat[(int)flycatindex + 1].sys_state == 2)
        {
            str = "状态错误";
        }
        if (str != string.Empty)
        {
            str = string.Format("[{0}:{1}]", envName, str);
            EnvWidget.AddError(GetEnvId(), str);
        }
        else
        {
            // An entry is sent every frame, empty when there is nothing to report.
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
    }

    private void UpdateBatteryState()
    {
        // Battery text is written only while online; offline frames show "--" from ClearUIData.
        if (m_connect != ConstWidget.B_TRUE)
        {
            return;
        }
        battery.text = m_data.flycat[(int)flycatindex + 1].battery + "%";
    }

    private void ClearUIData()
    {
        battery.text = "--";
    }

    private void UpdateConnectState()
    {
        m_connect = m_data.flycat[(int)flycatindex + 1].online;
        if (m_connect == Flycat2022Online.Online)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
        }
    }

    private byte GetEnvId()
    {
        if (teamid == 0)
        {
            return (byte)ENV.RED_FLYCAT;
        }
        else if (teamid == 1)
        {
            return (byte)ENV.BLUE_FLYCAT;
        }
        else
        {
            // Team values other than 0 and 1 fall back to env id 0.
            return 0;
        }
    }
}

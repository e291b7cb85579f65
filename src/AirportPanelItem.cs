/*
 * Shows one airport's live status and sends it console commands. The Inspector-set userid indexes
 * DataManager.airportInfo and picks the side. Each frame, Update either blanks the display when
 * the server link is down, or refreshes in turn the connection icon, the state and control-mode
 * labels, the energy and ammo text and the error label. The buttons wired in Start each check the
 * server link and then send a GM command through GMWidget. That command uses target 24 for userid
 * 1 or 25 for userid 2; any other userid sends nothing.
 */
using UnityEngine;

public class AirportPanelItem : MonoBehaviour
{
    /// <summary>
    /// Index into m_data.airportInfo. It also chooses which island energy fields are shown: 1 reads
    /// the red_ fields, 2 the blue_ fields.
    /// </summary>
    public byte userid;
    public SpriteRenderer connect;
    public TMPro.TextMeshPro stateLabel;
    public TMPro.TextMeshPro ctrlType;

    public TMPro.TextMeshPro energyLabel;
    public TMPro.TextMeshPro shooterTimeLabel;
    public TMPro.TextMeshPro bulletsLabel;
    public TMPro.TextMeshPro errorLabel;
    public ComplexBtn checkBtn;
    public ComplexBtn calibBtn;
    public ComplexBtn planeOn;
    public ComplexBtn planeOff;
    public ComplexBtn autoBtn;
    /// <summary>
    /// Filled from the DataManager singleton in Start. Unity runs Start before the first Update, so
    /// the per-frame reads can rely on it.
    /// </summary>
    DataManager m_data = null;

    /// <summary>
    /// These six markers are only touched by ClearData, which resets them to white.
    /// </summary>
    public SpriteRenderer point1;
    public SpriteRenderer point2;
    public SpriteRenderer point3;
    public SpriteRenderer point4;
    public SpriteRenderer point5;
    public SpriteRenderer point6;

    /// <summary>
    /// These six labels are emptied by ClearData when the server link drops.
    /// </summary>
    public TMPro.TextMeshPro value1;
    public TMPro.TextMeshPro value2;
    public TMPro.TextMeshPro value3;
    public TMPro.TextMeshPro value4;
    public TMPro.TextMeshPro value5;
    public TMPro.TextMeshPro value6;

    public Color redcolor;
    public Color greencolor;

    /// <summary>
    /// Last connect value read. 0 shows the robot_error sprite, 1 shows robot_suc, and any other
    /// value leaves the previous sprite in place.
    /// </summary>
    int m_connect = 0;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        checkBtn.AddListener(OnCheck);
        calibBtn.AddListener(OnCalib);
        planeOn.AddListener(OnPlaneOn);
        planeOff.AddListener(OnPlaneOff);
        autoBtn.AddListener(OnAuto);
    }

    // Update is called once per frame
    void Update()
    {
        // While disconnected, ClearData runs every frame and none of the airportInfo reads below
        // happen.
        if (!Utility.IsConnectServer())
        {
            ClearData();
            return;
        }
        UpdateConnection();

        UpdateState();

        UpdateInfo();

        UpdateErrorState();
    }

    void UpdateErrorState()
    {
        // The three separate checks are noerror (empty label), alarm ("warning") and error
        // ("error"). A value matching none of them leaves the label's previous text.
        int errorType = m_data.airportInfo[userid].errorType;
        if (errorType == (int)flycat2022ErrorType.flycat2022ErrorType_noerror)
        {
            errorLabel.text = string.Empty;
        }
        if (errorType == (int)flycat2022ErrorType.flycat2022ErrorType_alarm)
        {
            errorLabel.text = "警告";
        }
        if (errorType == (int)flycat2022ErrorType.flycat2022ErrorType_error)
        {
            errorLabel.text = "错误";
        }
    }
    void OnCheck()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        if (userid == 1)
        {
            // The same 1→24 and 2→25 pairing is used by OnCalib and SendGMOrder.
            GMWidget.SendGMComment("-airportcheck {0}", 24);
        }
        if (userid == 2)
        {
            GMWidget.SendGMComment("-airportcheck {0}", 25);
        }
    }
    void OnCalib()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        if (userid == 1)
        {
            GMWidget.SendGMComment("-airportcalib {0}", 24);
        }
        if (userid == 2)
        {
            GMWidget.SendGMComment("-airportcalib {0}", 25);
        }
    }
    void ClearData()
    {
        // Only the connection icon, the six values, the six markers and the error label are reset.
        // The state, control-type, energy, bullets and shooter-time labels keep their last text.
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        value1.text = string.Empty;
        value2.text = string.Empty;
        value3.text = string.Empty;
        value4.text = string.Empty;
        value5.text = string.Empty;
        value6.text = string.Empty;
        point1.color = Color.white;
        point2.color = Color.white;
        point3.color = Color.white;
        point4.color = Color.white;
        point5.color = Color.white;
        point6.color = Color.white;
        errorLabel.text = string.Empty;
    }
    void UpdateConnection()
    {
        m_connect = m_data.airportInfo[userid].connect;
        if (m_connect == 0)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        if (m_connect == 1)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
    }

    void UpdateState()
    {
        // state 0 reads "no aircraft" and 1 reads "has aircraft". ctrlType 0 is automatic and 1 is
        // manual. Other values leave the labels unchanged.
        if (m_data.airportInfo[userid].state == 0)
        {
            stateLabel.text = "无飞机";
        }
        if (m_data.airportInfo[userid].state == 1)
        {
            stateLabel.text = "有飞机";
        }

        if (m_data.airportInfo[userid].ctrlType == 0)
        {
            ctrlType.text = "自动";
        }
        if (m_data.airportInfo[userid].ctrlType == 1)
        {
            ctrlType.text = "手动";
        }
    }

    void UpdateInfo()
    {
        float energy = m_data.airportInfo[userid].energy;
        int bullets = m_data.airportInfo[userid].bullets;
        int shooterTime = m_data.airportInfo[userid].shooterTime;

        // temp and fix stay 0 for any userid other than 1 or 2. For 1 or 2 the float energy fields
        // are truncated by the int cast, so 12.7 shows as 12.
        int temp = 0;
        int fix = 0;
        if (userid == 1)
        {
            temp = (int)m_data.islandEnergyData.red_tempEnergy;
            fix = (int)m_data.islandEnergyData.red_cacheEnergy;
        }
        if (userid == 2)
        {
            temp = (int)m_data.islandEnergyData.blue_tempEnergy;
            fix = (int)m_data.islandEnergyData.blue_cacheEnergy;
        }
        // islandDisbleTime is shared, so both sides show the same time.
        int time = (int)m_data.islandEnergyData.islandDisbleTime;
        // energy is printed as a float, the rest as ints. For example energy 50, temp 12, fix 3
        // and time 7 give "cur：50 temp：12 fix：3 time：7" with full-width colons.
        energyLabel.text = string.Format("cur：{0} temp：{1} fix：{2} time：{3}", energy, temp, fix, time);
        bulletsLabel.text = string.Format("可射击子弹：{0}", bullets);
        shooterTimeLabel.text = string.Format("可射击时间：{0}", shooterTime);
    }

    void OnPlaneOn()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        // Plane-on sends state flycat2022_exit with manual control. Plane-off sends
        // flycat2022_empty with manual control. Auto sends flycat2022_empty with automatic
        // control.
        SendGMOrder((byte)flycat2022state.flycat2022_exit, (byte)flycat2022CtrlType.flycat2022CtrlType_hand);
    }
    void OnPlaneOff()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        SendGMOrder((byte)flycat2022state.flycat2022_empty, (byte)flycat2022CtrlType.flycat2022CtrlType_hand);
    }
    void OnAuto()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        SendGMOrder((byte)flycat2022state.flycat2022_empty, (byte)flycat2022CtrlType.flycat2022CtrlType_auto);
    }
    /// <summary>
    /// The two bytes fill {1} and {2} after the target id as their numeric values. userid 2 with
    /// the auto button gives "-airport 25" followed by the numbers of flycat2022_empty and
    /// flycat2022CtrlType_auto.
    /// </summary>
    void SendGMOrder(byte state, byte ctrlType)
    {
        if (userid == 1)
        {
            GMWidget.SendGMComment("-airport {0} {1} {2}", 24, state, ctrlType);
        }
        if (userid == 2)
        {
            GMWidget.SendGMComment("-airport {0} {1} {2}", 25, state, ctrlType);
        }


    }

}

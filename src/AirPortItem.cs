/*
 * Shows one airport's live status from DataManager.airportInfo and lets an operator send airport
 * commands. Each frame Update either clears the display (no server connection, or progress other
 * than 5) or copies connection, plane state, energy, time, bullets and error code into the sprite
 * and labels. It also reports the error text to EnvWidget and mirrors isCan into the red or blue
 * add flag. The three buttons, wired in Start, send GM command strings chosen by userid: 1 targets
 * the red airport, 2 the blue.
 */
using TMPro;
using UnityEngine;

public class AirportCtrlType
{
    /// <summary>
    /// Sent as the third argument of the -airport command by both plane buttons.
    /// </summary>
    public const byte auto = 0;
    public const byte serverCtrl = 1;
}

public class AirportType
{
    /// <summary>
    /// Same codes that UpdateState reads from airportInfo.state, where it compares against the
    /// literals 0 and 1.
    /// </summary>
    public const byte NoPlane = 0;
    public const byte HavePlane = 1;
}

public class AirportErrorType
{
    /// <summary>
    /// Same codes that UpdateErrorState reads from airportInfo.errorType.
    /// </summary>
    public const byte normal = 0;
    public const byte warning = 1;
    public const byte error = 2;
}

public class AirPortItem : MonoBehaviour
{
    /// <summary>
    /// Indexes airportInfo and picks the side: 1 is red, 2 is blue; any other value makes the
    /// buttons send nothing and GetEnvId return 0.
    /// </summary>
    public byte userid;
    /// <summary>
    /// Prefix of the message passed to EnvWidget when the error code is 1 or 2.
    /// </summary>
    public string envName;
    //连接状态
    public SpriteRenderer connect;
    //状态
    public TextMeshPro stateLabel;
    public TextMeshPro energyLabel;
    public TextMeshPro shooterTimeLabel;
    public TextMeshPro bulletsLabel;
    public TextMeshPro errorLabel;
    //飞机停留
    public ComplexBtn planeOn;
    //飞机移除
    public ComplexBtn planeOff;
    public ComplexBtn notCan;

    //data
    private DataManager m_data;

    private int m_connect;
    private int m_state;
    private float m_energy;
    private int m_shooterTime;
    private int m_bullets;
    private int m_error;


    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        this.planeOn.AddListener(OnPlaneOn);
        this.planeOff.AddListener(OnPlaneOff);
        this.notCan.AddListener(OnNotCan);
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing on every such frame keeps stale values from staying on screen after a
        // disconnect or when progress leaves 5.
        if(!Utility.IsConnectServer())
        {
            ClearData();
            return;
        }
        if(m_data.progress != 5)
        {
            ClearData();
            return;
        }
        UpdateConnection();
        UpdateState();
        UpdateInfo();
        UpdateErrorState();

        // An isCan of 1 sets the flag true; any other value sets it false.
        if (userid == 1)
        {
            m_data.redCanAdd = m_data.airportInfo[userid].isCan == 1 ? true : false;
        }
        if (userid == 2)
        {
            m_data.blueCanAdd = m_data.airportInfo[userid].isCan == 1 ? true : false;
        }
    }

    private void ClearData()
    {
        this.connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        this.stateLabel.text = "无飞机";
        this.energyLabel.text = "能量：0";
        this.shooterTimeLabel.text = "时间：0";
        this.bulletsLabel.text = "子弹：0";
        this.errorLabel.text = string.Empty;
        // An empty message is passed for this airport's check item whenever the data is cleared.
        EnvWidget.AddError(GetEnvId(), string.Empty);
    }
    
    private void UpdateConnection()
    {
        this.m_connect = this.m_data.airportInfo[userid].connect;
        // Values other than 0 and 1 leave the sprite from the previous frame.
        if(this.m_connect == 0)
        {
            this.connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        if(this.m_connect == 1)
        {
            this.connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
        
    }

    private void UpdateState()
    {
        this.m_state = this.m_data.airportInfo[userid].state;
        if(this.m_state == 0)
        {
            this.stateLabel.text = "无飞机";
        }
        if(this.m_state == 1)
        {
            this.stateLabel.text = "有飞机";
        }
    }

    private void UpdateInfo()
    {
        this.m_energy = this.m_data.airportInfo[userid].energy;
        this.m_shooterTime = this.m_data.airportInfo[userid].shooterTime;
        this.m_bullets = this.m_data.airportInfo[userid].bullets;

        // The cast truncates, so an energy of 99.7 shows as 99.
        this.energyLabel.text = string.Format("能量：{0}", (int)this.m_energy);
        this.shooterTimeLabel.text = string.Format("时间：{0}", this.m_shooterTime);
        this.bulletsLabel.text = string.Format("子弹：{0}", this.m_bullets);
    }

    private void UpdateErrorState()
    {
        this.m_error = this.m_data.airportInfo[userid].errorType;

        // An errorType other than 0, 1 or 2 leaves last frame's label text, which then also
        // decides the EnvWidget message below.
        if(this.m_error == 0)
        {
            this.errorLabel.text = string.Empty;
        }
        if(this.m_error == 1)
        {
            this.errorLabel.text = "警告";
        }
        if(this.m_error == 2)
        {
            this.errorLabel.text = "错误";
        }

        // With error code 2, the message is envName, a colon, then the label text; code 0 sends an
        // empty message.
        if (this.errorLabel.text == string.Empty)
        {
            EnvWidget.AddError(this.GetEnvId(), string.Empty);
        }
        else
        {
            EnvWidget.AddError(this.GetEnvId(), string.Format("{0}:{1}", this.envName, this.errorLabel.text));
        }
    }

    private void OnPlaneOn()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        // The second argument 1 asks for a plane to stay, while OnPlaneOff sends 0 to remove it.
        if(userid == 1)
        {
            //发送飞机停留请求
            GMWidget.SendGMComment("-airport {0} {1} {2}", (int)AIRPORT_idx.AIR_RED, (byte)1, AirportCtrlType.serverCtrl);
        }
        if (userid == 2)
        {
            //发送飞机停留请求
            GMWidget.SendGMComment("-airport {0} {1} {2}", (int)AIRPORT_idx.AIR_BLUE, (byte)1, AirportCtrlType.serverCtrl);
        }
        UIWidgetFactory.ShowMessageBox("已发送飞机停留请求");
    }

    private void OnPlaneOff()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        if (userid == 1)
        {
            //发送飞机移除请求
            GMWidget.SendGMComment("-airport {0} {1} {2}", (int)AIRPORT_idx.AIR_RED, (byte)0, AirportCtrlType.serverCtrl);
        }
        if (userid == 2)
        {
            //发送飞机移除请求
            GMWidget.SendGMComment("-airport {0} {1} {2}",(int)AIRPORT_idx.AIR_BLUE, (byte)0, AirportCtrlType.serverCtrl);
        }
        UIWidgetFactory.ShowMessageBox("已发送无飞机请求");
    }

    //不可加弹
    private void OnNotCan()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        if (userid == 1)
        {
            GMWidget.SendGMComment("-airportnotcan {0}", (int)AIRPORT_idx.AIR_RED);
        }
        if (userid == 2)
        {
            GMWidget.SendGMComment("-airportnotcan {0}", (int)AIRPORT_idx.AIR_BLUE);
        }
        UIWidgetFactory.ShowMessageBox("已发送不可加弹请求");
    }

    /// <summary>
    /// Maps the side to its check item id, which is the key used for EnvWidget messages.
    /// </summary>
    private byte GetEnvId()
    {
        if(userid == 1)
        {
            return (byte)ECLIENT_CHECK_ITEM.CHECK_ITEM_RAIR;
        }
        if (userid == 2)
        {
            return (byte)ECLIENT_CHECK_ITEM.CHECK_ITEM_BAIR;
        }
        return 0;
    }

}

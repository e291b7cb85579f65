/*
 * Control panel for one robot, selected by robotID. Its buttons send GM commands through
 * GMWidget.SendGMComment and log them. Start wires each button to its handler, posts a
 * PowerSubpanelNotifyEvent with isOpen false, and subscribes to AmorLifeNotify. OnDestroy posts
 * isOpen true and removes that subscription. Update refreshes the ID label, transmitter
 * temperature and check-in time from DataManager, rewriting each only when its value changes.
 * Armor notifies fill the textAmor labels.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class PowerSubPanel : MonoBehaviour
{
    public Button btnKill; // 机器人Kill功能
    public Button btnFind; // 机器人find功能
    public Button btnQueryAmor; // 机器人血量功能
    public Button btnReset; // 机器人重置功能
    public Button btnUpgrade; // 机器人升级功能
    public Button btnQueryClient;
    public Button btnShock; // 机器人Shock功能
    public Button btnPowerup; // 机器人powerup功能
    public Button btnHolderOn;
    public Button btnHolderOff;
    public Button btnShooterOn;
    public Button btnShooterOff;
    public Button btnKickOff;
    public Button btnAddExShooter;
    public Button btnReduceExShooter;
    public Button btnMove;
    public Button btnStopMove;
    public Button btnAllOn;
    public Button btnAllOf;
    public Button btnDefaultRobot;
    public Button btnBRobot;
    public Button btnAutoRobot;
    public Button btnRuleControl;
    public TextMeshProUGUI textID;   // ID更新
    public TMP_InputField inputExp;  //经验值
    public int robotID;              // 机器人ID
    /// <summary>
    /// One label per armor id, filled by OnRecvAmorLife.
    /// </summary>
    public TextMeshProUGUI[] textAmor;
    /// <summary>
    /// Last robotID shown in textID. Because it starts at 0, the first label write happens for any
    /// nonzero robotID.
    /// </summary>
    private int id;
    public TextMeshProUGUI checkinTimeStamp;
    public TextMeshProUGUI txTemperature;
    /// <summary>
    /// Cached copies that let Update skip rebuilding the labels while temperature and check-in
    /// stamp are unchanged.
    /// </summary>
    private uint checkinstampValue;
    private int txTemperatureValue;

    private DataManager data;
    // Start is called before the first frame update
    void Start()
    {
        PowerSubpanelNotifyEvent ev = new PowerSubpanelNotifyEvent();
        ev.isOpen = false;
        ThreadPool.MainLoop.PostMessage(ev);
        data = DataManager.Instance;
        btnKill.onClick.AddListener(OnKillRobot); // 绑定Kill机器人功能
        btnFind.onClick.AddListener(OnFindRobot);   // 绑定find机器人功能
        btnQueryAmor.onClick.AddListener(OnQueryAmorLife);  //绑定获取机器人血量功能
        btnReset.onClick.AddListener(OnResetRobot);  //绑定重置机器人功能
        btnUpgrade.onClick.AddListener(OnUpgradeRobot);  //绑定升级机器人功能
        btnQueryClient.onClick.AddListener(OnQueryClient);  //绑定查询客户端版本功能
        btnShock.onClick.AddListener(OnShockRobot);   // 绑定Shock机器人功能
        btnPowerup.onClick.AddListener(OnPowerupRobot);  //绑定powerup机器人功能
        btnHolderOn.onClick.AddListener(OnHolderPowerOn);
        btnHolderOff.onClick.AddListener(OnHolderPowerOff);
        btnShooterOn.onClick.AddListener(OnShooterPowerOn);
        btnShooterOff.onClick.AddListener(OnShooterPowerOff);
        btnKickOff.onClick.AddListener(OnKickOffRobot);
        btnAddExShooter.onClick.AddListener(OnAddExShooter);
        btnReduceExShooter.onClick.AddListener(OnReduceExShooter);
        btnMove.onClick.AddListener(OnbtnMove);
        btnStopMove.onClick.AddListener(OnbtnStopMove);
        btnAllOn.onClick.AddListener(OnbtnAllOn);
        btnAllOf.onClick.AddListener(OnbtnAllOf);
        btnRuleControl.onClick.AddListener(OnbtnRuleControl);
        btnDefaultRobot.onClick.AddListener(OnbtnDefaultRobot);
        btnBRobot.onClick.AddListener(OnbtnBRobot);
        btnAutoRobot.onClick.AddListener(OnbtnAutoRobot);

        ThreadPool.MainLoop.RegisterMessage(ProtoDef.AmorLifeNotify, OnRecvAmorLife);
    }

    private void OnbtnDefaultRobot()
    {
        // The three talent presets apply only to infantry; other robot types get no command. Each
        // preset sends one talent change, then the same weapon talent change twice with a final
        // argument of 1 and then 2. The presets differ only in the ids used.
        if (data.robots[robotID].type == RobotType.INFANTRY)
        {
            GMWidget.SendGMComment("-talent_change {0} 10009 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10004 1 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10004 1 2", robotID);
            // Only the talent change is logged, not the two weapon commands.
            Debug.LogFormat("-talent_change {0} 10009 1", robotID);
        }
    }

    private void OnbtnBRobot()
    {
        if (data.robots[robotID].type == RobotType.INFANTRY)
        {
            GMWidget.SendGMComment("-talent_change {0} 10012 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10004 1 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10004 1 2", robotID);
            Debug.LogFormat("-talent_change {0} 10012 1", robotID);
        }
    }

    private void OnbtnAutoRobot()
    {
        if (data.robots[robotID].type == RobotType.INFANTRY)
        {
            GMWidget.SendGMComment("-talent_change {0} 10013 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10008 1 1", robotID);
            GMWidget.SendGMComment("-weapon_talent_change {0} 10008 1 2", robotID);
            Debug.LogFormat("-talent_change {0} 10013 1", robotID);   
        }  
    }


    /// <summary>
    /// Turns the gimbal, chassis and shooter off with three separate commands, in that order.
    /// OnbtnAllOn mirrors this with the on commands.
    /// </summary>
    private void OnbtnAllOf()
    {
        OnHolderPowerOff();
        OnShockRobot();
        OnShooterPowerOff();
    }

    private void OnbtnAllOn()
    {
        OnHolderPowerOn();
        OnPowerupRobot();
        OnShooterPowerOn();
    }

    private void OnbtnStopMove()
    {
        // Slots 1 and 101 get only the chassis command. Every other robot also has its gimbal
        // switched: off here, and on in OnbtnMove.
        if (robotID == 1 ||
            robotID == 101)
        {
            OnShockRobot();
        }
        else
        {
            OnShockRobot();
            OnHolderPowerOff();
        }
    }

    private void OnbtnMove()
    {
        if (robotID == 1 ||
            robotID == 101)
        {
            OnPowerupRobot();
        }
        else
        {
            OnPowerupRobot();
            OnHolderPowerOn();
        }
    }

    private void OnbtnRuleControl()
    {
        // Sends -power with only the robot id; the log labels this as resuming rule control.
        GMWidget.SendGMComment("-power {0}", robotID);
        Debug.LogFormat("{0} Resume Rule Control", robotID);
    }
    // Update is called once per frame
    void Update()
    {
        if (id != robotID)
        {
            id = robotID;
            // Ids above 100 are blue and shown without the offset; for example, 103 shows "B3".
            // Anything else is shown as red; for example, 3 shows "R3".
            if (id > 100)
            {
                textID.text = "B" + (id - 100);
            }
            else
            {
                textID.text = "R" + id;
            }
        }
        // Temperature and check-in stamp are read from the robots slot every frame, so robotID
        // must index an existing robot entry.
        if (txTemperatureValue != data.robots[robotID].vtmData.current_tx_temperature)
        {
            txTemperatureValue = data.robots[robotID].vtmData.current_tx_temperature;
            txTemperature.text = string.Format("图传温度：{0}℃", txTemperatureValue);
        }
        if (checkinstampValue != data.robots[robotID].CheckInTimeStamp)
        {
            checkinstampValue = data.robots[robotID].CheckInTimeStamp;
            // The stored stamp is converted by Utility.ConvertIntDateTime and shown as year,
            // month, day and 24-hour time.
            System.DateTime timeStamp = Utility.ConvertIntDateTime(checkinstampValue);
            checkinTimeStamp.text = string.Format("检录时间：{0}", timeStamp.ToString("yyyy年MM月dd日 HH:mm:ss"));
        }
    }


    private void OnRecvAmorLife(RecvProtoEvent ev)
    {
        AmorLifeNotify msg = (AmorLifeNotify)ev.proto;
        // 更新当前装甲板血量数值
        int amorid = msg.amorId;
        int arrayLength = textAmor.Length;
        // amorId indexes textAmor directly. Ids at or beyond its length are dropped without
        // updating any label.
        if (amorid >= arrayLength)
        {
            return;
        }
        // amor_life is scaled by 100 and shown to two decimals; for example, 0.75 becomes
        // Life75.00.
        textAmor[amorid].text = string.Format("Armor{0}:Life{1:0.00},Golf{2},small projectile{3},collision{4}",
            amorid, msg.amor_life * 100.0f, msg.golf_count, msg.bullet_count, msg.collision_count);
    }
    private void OnUpgradeRobot()
    {
        float exps = 0;
        // If the experience text does not parse, TryParse leaves exps at 0 and the upgrade is
        // still sent with 0. For example, robot 3 with input 150 sends "-upgrade 3 150".
        float.TryParse(inputExp.text, out exps);
        GMWidget.SendGMComment("-upgrade {0} {1}", robotID, exps);
        Debug.LogFormat("Level up {0}", robotID);
    }
    private void OnResetRobot()
    {
        GMWidget.SendGMComment("-reset {0}", robotID);
        Debug.LogFormat("Reset {0}", robotID);
    }
    private void OnQueryAmorLife()
    {
        GMWidget.SendGMComment("-amorlife {0}", robotID);
        Debug.LogFormat("Check armor life {0}", robotID);
    }

    private void OnFindRobot()
    {
        GMWidget.SendGMComment("-find {0}", robotID);
        Debug.LogFormat("Check {0}", robotID);
    }

    private void OnKillRobot()
    {
        GMWidget.SendGMComment("-kill {0}", robotID);
        Debug.LogFormat("Kill {0}", robotID);
    }

    private void OnQueryClient()
    {
        // -queryclient carries no robot id, so it does not depend on which robot the panel shows.
        GMWidget.SendGMComment("-queryclient");
        Debug.LogFormat("Check client version");
    }

    private void OnShockRobot()
    {
        // For -shock, -shooter and -gimbal, a value of 1 switches the part off and 0 switches it
        // on, matching the log messages.
        int value = 1;
        GMWidget.SendGMComment("-shock {0} {1}", robotID, value);
        Debug.LogFormat("{0} Chassis Power Off", robotID);
    }

    private void OnPowerupRobot()
    {
        int value = 0;
        GMWidget.SendGMComment("-shock {0} {1}", robotID, value);
        Debug.LogFormat("{0} Chassis Power On", robotID);
    }

    private void OnDestroy()
    {
        PowerSubpanelNotifyEvent ev = new PowerSubpanelNotifyEvent();
        ev.isOpen = true;
        ThreadPool.MainLoop.PostMessage(ev);
        ThreadPool.MainLoop.RemoveMessage(ProtoDef.AmorLifeNotify);
    }
    private void OnShooterPowerOff()
    {
        int value = 1;
        GMWidget.SendGMComment("-shooter {0} {1}", robotID, value);
        Debug.LogFormat("{0} Shooter Power Off", robotID);
    }

    private void OnShooterPowerOn()
    {
        int value = 0;
        GMWidget.SendGMComment("-shooter {0} {1}", robotID, value);
        Debug.LogFormat("{0} Shooter Power On", robotID);
    }

    private void OnHolderPowerOff()
    {
        int value = 1;
        GMWidget.SendGMComment("-gimbal {0} {1}", robotID, value);
        Debug.LogFormat("{0} gimbal Power Off", robotID);
    }

    private void OnHolderPowerOn()
    {
        int value = 0;
        GMWidget.SendGMComment("-gimbal {0} {1}", robotID, value);
        Debug.LogFormat("{0} gimbal Power On", robotID);
    }

    private void OnKickOffRobot()
    {
        GMWidget.SendGMComment("-kick {0}", robotID);
        Debug.LogFormat("Kick Off {0}", robotID);
    }

    // GM允许机器人弹量降低1枚炮弹
    private void OnReduceExShooter()
    {
        GMWidget.SendGMComment("-reduceshooter {0}", robotID);
        Debug.LogFormat("reduceshooter {0}", robotID);
    }

    // GM允许机器人额外获得1枚炮弹
    private void OnAddExShooter()
    {
        GMWidget.SendGMComment("-addshooter {0}", robotID);
        Debug.LogFormat("addshooter {0}", robotID);
    }

}

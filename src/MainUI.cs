/*
 * Acts as the hub of the client's main screen. It is a Unity MonoBehaviour singleton that, in
 * Start, loads config files, builds the main interface and registers one handler per protocol or
 * local event id with MainLoop. Most handlers cast the received proto to its concrete type and
 * copy its fields into the shared DataManager tables (robots, team infos and device status
 * arrays), which other widgets read. A few handlers also open panels or message boxes. Update
 * drives the timed work: a heartbeat every 0.3 s while logged in, a 5 s server and rune timeout,
 * 10 Hz power sampling, an FPS counter and ID-conflict countdowns. The timeout only holds off
 * while the heartbeat and login acks keep resetting ServerOverTime and rune syncs keep resetting
 * the rune timers.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Text;
using static ThreadPool;
using TMPro;
using UnityEngine;

/// <summary>
/// Awake overwrites the static m_instance, so if more than one MainUI wakes, the last one is what
/// Instance returns.
/// </summary>
public class MainUI : MonoBehaviour
{
    /// <summary>
    /// Static backing field for Instance. It is set in Awake and never cleared, so it is null until
    /// the first Awake runs.
    /// </summary>
    private static MainUI m_instance;
    /// <summary>
    /// Cached DataManager singleton, fetched in Awake so every handler writes into the same shared
    /// tables. Unity runs Awake before Start on the same component, so the field is ready before
    /// any handler is registered.
    /// </summary>
    private DataManager m_dataMgr;
    private RobotManager m_robotMgr;
    public TextMeshPro version;
    /// <summary>
    /// Cleared in Start and filled by OnServerVersionAck once the server reports its version
    /// string.
    /// </summary>
    public TextMeshPro Serverversion;
    /// <summary>
    /// Widget shown while the game is paused. OnCurGamePorgressNotify destroys any existing one
    /// before creating another, so this field tracks at most one.
    /// </summary>
    private GameObject timingWidget;
    /// <summary>
    /// Seconds between FPS recalculations in CalcFPS. At 0.5, each reading averages the frames of
    /// roughly the last half second.
    /// </summary>
    public float updateInterval = 0.5f; //update interval for FPS 
    /// <summary>
    /// Seconds since the last heartbeat ack or successful login ack. CheckServerUIOffline grows it
    /// while logged in, and passing 5 s closes the connection. It is public, so it shows in the
    /// inspector.
    /// </summary>
    public float ServerOverTime;

    /// <summary>
    /// GM widget that is currently open, or null. OnGMEvent uses it to toggle the widget on each GM
    /// event.
    /// </summary>
    [HideInInspector]
    public GameObject m_gmWidget;

    /// <summary>
    /// Judge widget for the number key pressed last. OnNumberKey replaces it on every press and
    /// removes it only when the matching key is released.
    /// </summary>
    [HideInInspector]
    public JudgeWidget m_judgeWidget;


    /// <summary>
    /// Returns the component stored by Awake. Callers that run before any Awake get null.
    /// </summary>
    public static MainUI Instance
    {
        get
        {
            return m_instance;
        }
    }

    /// <summary>
    /// Sets the singleton and the DataManager reference before Start registers the handlers that
    /// use them.
    /// </summary>
    void Awake()
    {
        m_instance = this;
        m_dataMgr = DataManager.Instance;

        // When the display config tab is 1, every attached monitor is activated. Unity leaves
        // secondary displays off until Activate is called, and the null check skips empty entries.
        if (DisplayConfig.Instance.tab == 1)
        {
            foreach (var disp in Display.displays)
            {
                if (disp != null)
                {
                    disp.Activate();
                }
            }
        }
    }

    void Start()
    {
        // The local client version comes from DataManager. The server version label starts empty
        // and is set later by OnServerVersionAck.
        version.text = m_dataMgr.Version;
        Serverversion.text = string.Empty;

        // Config files are read from StreamingAssets. The mic config is read before the main UI is
        // created and the buff config after it.
        MCConfig.LoadMicConfig(Path.Combine(Application.streamingAssetsPath, "Config/McConfig.txt"));
        // 获取机器人控制器的实例
        m_robotMgr = RobotManager.Instance;
        // 创建最大的那个界面
        UIWidgetFactory.Instance.CreateMainUI();

        //加载各项BUFF配置
        BuffConfig.LoadConfig(Path.Combine(Application.streamingAssetsPath, "Config/BuffConfig.csv"));

        // Each handler below is keyed by a ProtoDef or EventDef id and receives the event object
        // carrying the already deserialized proto. From here on every server message type listed
        // is routed to one method of this class.
        MainLoop.RegisterMessage(ProtoDef.HitNotify, OnHitNotify);
        MainLoop.RegisterMessage(ProtoDef.WarningAck, OnWarningAck);
        MainLoop.RegisterMessage(ProtoDef.CurGameProgressAck, OnCurGamePorgressNotify);
        MainLoop.RegisterMessage(ProtoDef.ServerSyncAck, OnServerSync);
        MainLoop.RegisterMessage(ProtoDef.SyncRobotModuleErrorInfo, OnModuleStateSync);
        MainLoop.RegisterMessage(ProtoDef.TeamNameAndLogoAck, OnTeamData);
        MainLoop.RegisterMessage(ProtoDef.BuffNotify, OnBuffNotify);
        MainLoop.RegisterMessage(ProtoDef.ServerBaseSyncAck, OnServerBaseSync);
        MainLoop.RegisterMessage(ProtoDef.FirstSyncAck, OnFirstSyncAck);
        MainLoop.RegisterMessage(ProtoDef.RuneSyncAck, OnRuneSync);
        MainLoop.RegisterMessage(ProtoDef.MagazineSyncAck, OnMagazineSync);
        MainLoop.RegisterMessage(ProtoDef.FirePointSyncAck, OnFirePointSync);
        MainLoop.RegisterMessage(ProtoDef.BaseRobotDevSyncAck, OnBaseRobotDevSync);
        MainLoop.RegisterMessage(ProtoDef.GroundLightNotify, OnGroundLightSync);
        MainLoop.RegisterMessage(ProtoDef.GameModeAck, OnGameModeSync);
        MainLoop.RegisterMessage(ProtoDef.RobotConnectStatus, OnRobotConnectStatusSync);

        // Client status messages fill the per-robot clientStatusData, one robot at a time or all
        // at once; see OnClientStatus for how a client id becomes a robot id.
        MainLoop.RegisterMessage(ProtoDef.ClientStatus, OnClientStatus);
        MainLoop.RegisterMessage(ProtoDef.AllClientStatus, OnAllClientStatus);
        MainLoop.RegisterMessage(ProtoDef.ServerLogNotify, OnServerLogNotify);
        MainLoop.RegisterMessage(ProtoDef.ResultDataAck, OnGameValidate);
        MainLoop.RegisterMessage(ProtoDef.ICRAResultAck, OnICRAResultSync);
        MainLoop.RegisterMessage(ProtoDef.RobotDeathNotify, OnRobotDeathAck);

        MainLoop.RegisterMessage(ProtoDef.RobotStatusNotifiy, OnRobotStatusNotify);

        MainLoop.RegisterMessage(ProtoDef.UpdateSupplyDataSync, OnSupplySync);
        MainLoop.RegisterMessage(ProtoDef.RuneSync, OnRuneInfoSync);
        MainLoop.RegisterMessage(ProtoDef.ElevatorSync, OnElevatorSync);
        MainLoop.RegisterMessage(ProtoDef.GripperStateNotify, OnGripperStateNotify);
        MainLoop.RegisterMessage(ProtoDef.MineralInfoSync, OnMineralNotify);
        MainLoop.RegisterMessage(ProtoDef.ExchangeProStateNotify, OnExchangeProStateNotify);
        MainLoop.RegisterMessage(ProtoDef.AirportSync, OnAirportSync);
        MainLoop.RegisterMessage(ProtoDef.SafetySync, OnSafetySync);
        MainLoop.RegisterMessage(ProtoDef.MessageToServerUI, OnMessage);
        MainLoop.RegisterMessage(ProtoDef.ConfirmResendOrder, OnComfirOrder);
        MainLoop.RegisterMessage(ProtoDef.SundryInfoSync, OnSyncSundry);
        MainLoop.RegisterMessage(ProtoDef.TuchuanSpeed, OnTuchuanSpeed);
        MainLoop.RegisterMessage(ProtoDef.ServerVersionAck, OnServerVersionAck);
        MainLoop.RegisterMessage(ProtoDef.ShieldData, OnShieldData);
        MainLoop.RegisterMessage(ProtoDef.IslandEnergyDataSync, OnIslandEnergyDataSync);
        MainLoop.RegisterMessage(ProtoDef.SiloSyncAck, OnSiloSyncAck);
        MainLoop.RegisterMessage(ProtoDef.TestModeAck, OnTestModeAck);
        MainLoop.RegisterMessage(ProtoDef.MotoDoorSyncAck, OnMotoDoorSyncAck);
        MainLoop.RegisterMessage(ProtoDef.CapException, OnCapException);
        MainLoop.RegisterMessage(ProtoDef.RecoverCardStatus, OnRecoverCardStatus);
        MainLoop.RegisterMessage(ProtoDef.CheckInTimeStampNotify, OnCheckInTimeStampNotify);
        MainLoop.RegisterMessage(ProtoDef.AirplaneStatusInfo, OnAirplaneStatusNotify);


        // GM and number-key messages are local input events with their own event types rather than
        // RecvProtoEvent.
        MainLoop.RegisterMessage(EventDef.GMEventNotify, OnGMEvent);
        MainLoop.RegisterMessage(EventDef.NumberKey, OnNumberKey);
        MainLoop.RegisterMessage(ProtoDef.S2C_性能体系_Notify_数据, OnPerformanceSync);
        MainLoop.RegisterMessage(ProtoDef.KickOffRobotNotify, OnKickOffRobotNotify);
        MainLoop.RegisterMessage(ProtoDef.ClientHeartBeatAck, OnClientHeartBeatDataAck);
        MainLoop.RegisterMessage(ProtoDef.LoginClientAck, OnLoginAck);

        MainLoop.RegisterMessage(ProtoDef.OutpostDeviceNotify, OnOutpostDeviceNotify);

        MainLoop.RegisterMessage(ProtoDef.BuffDataSync, OnBuffDataSync);
        MainLoop.RegisterMessage(ProtoDef.ShowMessage, OnShowMessage);

    }

    /// <summary>
    /// A result of 0 counts as a successful login and restarts the server timeout. Any other result
    /// leaves ServerOverTime counting toward the 5 s disconnect.
    /// </summary>
    void OnLoginAck(RecvProtoEvent ev)
    {
        ClientLoginAck proto = ev.proto as ClientLoginAck;

        if (proto.result == 0)
        {
            ServerOverTime = 0;
        }
    }
    /// <summary>
    /// Every heartbeat ack restarts the 5 s timeout checked in CheckServerUIOffline. Without these
    /// acks the connection is closed about 5 s after the last one.
    /// </summary>
    void OnClientHeartBeatDataAck(RecvProtoEvent ev)
    {
        ServerOverTime = 0;
    }

    /// <summary>
    /// Only robot ids 6 and 106 are stored, into the red and blue airplane status fields, and any
    /// other id is dropped. The whole proto object is kept rather than copied field by field.
    /// </summary>
    void OnAirplaneStatusNotify(RecvProtoEvent ev)
    {
        AirplaneStatusNotify proto = (AirplaneStatusNotify)ev.proto;
        if (proto.robotid == 6)
        {
            m_dataMgr.redAirplaneStatus = proto;
        }
        else if (proto.robotid == 106)
        {
            m_dataMgr.blueAirplaneStatus = proto;
        }
    }
    /// <summary>
    /// Shows a message box that names the robot id, but only when reason is 1. All other reasons
    /// are ignored.
    /// </summary>
    void OnKickOffRobotNotify(RecvProtoEvent ev)
    {
        KickOffRobotNotify proto = (KickOffRobotNotify)ev.proto;
        int RobotId = proto.robotID;
        if (proto.reason == 1)
        {
            UIWidgetFactory.ShowMessageBox(string.Format("机器人{0}号违规安装机动枪口，红牌罚下", RobotId));
        }
    }

    /// <summary>
    /// Copies the declared number of bytes out of the fixed message buffer, decodes them as GB2312
    /// and strips null padding from both ends. The text is then shown in a message box, with 3 as
    /// the second argument.
    /// </summary>
    void OnMessage(RecvProtoEvent ev)
    {
        ServerUIMessage proto = (ServerUIMessage)ev.proto;
        // ClampLength keeps the copy inside the array. For example, a declared len of 300 against
        // a 256-byte msg copies 256, a len of 12 copies 12, and a negative len copies nothing and
        // shows an empty box.
        byte[] x = new byte[ClampLength(proto.len, proto.msg.Length)];
        Array.Copy(proto.msg, x, x.Length);
        string msg = System.Text.Encoding.GetEncoding("gb2312").GetString(x);
        msg = msg.Trim('\0');
        UIWidgetFactory.ShowMessageBox(msg,3);
    }
    /// <summary>
    /// The message and order texts are clamped separately with ClampLength and decoded as UTF-8,
    /// not GB2312 as in OnMessage. Both go to the confirm dialog with font size 2.5.
    /// </summary>
    void OnComfirOrder(RecvProtoEvent ev)
    {
        ConfirmResendOrder proto = (ConfirmResendOrder)ev.proto;
        byte[] x = new byte[ClampLength(proto.msglen, proto.msg.Length)];
        byte[] y = new byte[ClampLength(proto.orderlen, proto.order.Length)];
        Array.Copy(proto.msg, x, x.Length);
        Array.Copy(proto.order, y, y.Length);
        string msg = System.Text.Encoding.UTF8.GetString(x);
        string order = System.Text.Encoding.UTF8.GetString(y);
        UIWidgetFactory.ConfirmOrderWithFontSize(msg, order, 2.5f);
    }

    /// <summary>
    /// The result data is stored before the result panel is created, so the panel can read
    /// ResultInfo as soon as it starts. The log list is cleared only after the panel exists.
    /// </summary>
    void OnGameValidate(RecvProtoEvent ev)
    {
        m_dataMgr.ResultInfo = ev.proto as ResultDataInfo;
        // 创建规则验证界面
        PannelManager.JustForCreateResultPannel("Prefabs/ResultPanel/ResultPanelWidget",true);

        // check clean all log
        LogManager.Instance.ClearLogs(); 
    }

    void OnRobotDeathAck(RecvProtoEvent ev)
    {
        RobotDeathNotify proto = (RobotDeathNotify)ev.proto;
    }

    /// <summary>
    /// Updates the live status flags of one robot. The id must be in 1..199, and both the robot
    /// entry and its robotStatus must exist, or the message is dropped. Each wire byte becomes true
    /// only when it is exactly 1, so 0, 2 or 255 all read as false; deathSubState is copied
    /// unchanged.
    /// </summary>
    void OnRobotStatusNotify(RecvProtoEvent ev)
    {
        RobotStatusNotify proto = (RobotStatusNotify)ev.proto;
        if (proto.robotUserId == 0)
        {
            return;
        }
        if (proto.robotUserId < 1 || proto.robotUserId >= 200)
        {
            return;
        }
        if (m_dataMgr.robots[proto.robotUserId] == null)
        {
            return;
        }
        if (m_dataMgr.robots[proto.robotUserId].robotStatus == null)
        {
            return;
        }
        m_dataMgr.robots[proto.robotUserId].robotStatus.connState = (proto.connState == 1) ? true : false;
        m_dataMgr.robots[proto.robotUserId].robotStatus.joinState = (proto.joinState == 1) ? true : false;
        m_dataMgr.robots[proto.robotUserId].robotStatus.survivalState = (proto.survivalState == 1) ? true : false;

        m_dataMgr.robots[proto.robotUserId].robotStatus.deathSubState = proto.deathSubState;
        m_dataMgr.robots[proto.robotUserId].robotStatus.moduleOnline = (proto.moduleOnline == 1) ? true : false;
        m_dataMgr.robots[proto.robotUserId].robotStatus.batteryLow = (proto.batteryLow == 1) ? true : false;
        m_dataMgr.robots[proto.robotUserId].robotStatus.wifiWeak = (proto.wifiWeak == 1) ? true : false;

    }

    void OnServerLogNotify(RecvProtoEvent ev)
    {
        ServerLogNotify proto = ev.proto as ServerLogNotify;
        // Server log bytes are decoded as UTF-8 with no trimming and added to the info log under
        // LogType.Server.
        var log = System.Text.Encoding.UTF8.GetString(proto.log);
        LogManager.AddInfoLog(log, LogType.Server);
    }
    void OnServerUIState(RecvProtoEvent ev)
    {
        ServerUIState proto = (ServerUIState)ev.proto;
    }

    // Update is called once per frame
    void Update()
    {
        // Heartbeats go out every 0.3 s, but only while logged in. The accumulator also resets
        // while logged out, so the first heartbeat after login is sent within 0.3 s of the login
        // status changing.
        m_heatbeatTime += Time.deltaTime;
        if (m_heatbeatTime >= 0.3f)
        {
            m_heatbeatTime = 0;
            if (m_dataMgr.LoginStatus == DataManager.LOGIN_STATUS_LOGINED)
            {
                SendHeatBeat();
            }
        }

        // Runs every frame but only counts time while logged in. It is what turns a silent server
        // into a closed connection.
        CheckServerUIOffline();

        // Samples power data at 10 Hz regardless of login state, so the graphs keep moving even
        // when nothing new arrives.
        RecordRobotPowerData();

        CalcFPS();

        // ID-conflict countdowns tick last, using the same frame's deltaTime as the other steps.
        UpdateIDConflict();
    }

    /// <summary>
    /// Counts down the 10 s conflict flag set by OnShowMessage. Robots whose id has no index in
    /// UserIDConvertor (-1), or that have no robotStatus, are skipped. The timer only moves while
    /// idConflict is true, and when it reaches zero the flag is cleared; at 60 fps that takes about
    /// 600 frames.
    /// </summary>
    void UpdateIDConflict()
    {
        var iter = m_dataMgr.GetRobotDataIterator();

        foreach (RobotData it in iter)
        {
            int id = it.id;
            int index = UserIDConvertor.GetRobotIndexByID(id);
            if (index == -1)
            {
                continue;
            }

            if (it == null)
            {
                continue;
            }

            if (it.robotStatus == null)
            {
                continue;
            }

            if (it.robotStatus.idConflict_timer > 0 && it.robotStatus.idConflict == true)
            {
                it.robotStatus.idConflict_timer -= Time.deltaTime;

                if (it.robotStatus.idConflict_timer <= 0)
                {
                    it.robotStatus.idConflict = false;
                }
            }

        }
    }

    /// <summary>
    /// Builds a heartbeat carrying this client's id, serializes the struct with
    /// ProtoManager.StructToBytes and sends it under ClientHeartBeat. The id is cast to byte, so
    /// only its low 8 bits go on the wire. The matching ack resets ServerOverTime through
    /// OnClientHeartBeatDataAck.
    /// </summary>
    public void SendHeatBeat()
    {
        ClientHeartBeatData hero = new ClientHeartBeatData();
        hero.clientid = (byte)DataManager.ServeruiID;
        var bytes = ProtoManager.StructToBytes(hero);
        NetManager.Instance.SendProto(ProtoDef.ClientHeartBeat, bytes);
    }

    /// <summary>
    /// Stores progress and pause state, then rebroadcasts them through MainLoop as a local
    /// GameProgressNotify so other widgets can react. The broadcast reads the values just written
    /// into DataManager. isPaused becomes true only for the byte value 1.
    /// </summary>
    void OnCurGamePorgressNotify(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        CurrentProgress data = (CurrentProgress)ev.proto;
        m_dataMgr.progress = data.curProgress;
        m_dataMgr.isPaused = (data.isPaused == 1) ? true : false;
        GameProgressNotify proto = new GameProgressNotify();
        proto.curProgress = m_dataMgr.progress;
        proto.isPause = m_dataMgr.isPaused;
        MainLoop.SendMessage(proto);

        // On pause, any existing timing widget is destroyed before a new one is made, so repeated
        // pause messages do not stack widgets. On resume the widget is only destroyed.
        if (data.isPaused == 1)
        {
            if (timingWidget != null)
            {
                Destroy(timingWidget);
            }

            timingWidget = UIWidgetFactory.CreateTimingWidget();
        }
        else
        {
            if (timingWidget != null)
            {
                Destroy(timingWidget);
            }
        }
    }

    /// <summary>
    /// A press always replaces the tracked judge widget with one for the pressed number. A release
    /// removes it only if it belongs to the released number.
    /// </summary>
    void OnNumberKey(NumberKeyEvent ev)
    {
        if (ev.isPressed)
        {
            if (m_judgeWidget != null)
            {
                Destroy(m_judgeWidget.gameObject);
                m_judgeWidget = null;
            }

            // If CreateJudgeWidget returns null, nothing is tracked, and the earlier widget has
            // already been destroyed above.
            GameObject widget = UIWidgetFactory.Instance.CreateJudgeWidget(ev.number);
            if (widget == null)
            {
                return;
            }
            m_judgeWidget = widget.GetComponent<JudgeWidget>();

            m_judgeWidget.ChangeText(ev.number);
        }
        else
        {
            // On release the widget is removed only if it shows the released number. Releasing an
            // older key while a newer one is held keeps the newer widget on screen.
            if (m_judgeWidget != null)
            {
                if (m_judgeWidget.GetNum() == ev.number)
                {
                    Destroy(m_judgeWidget.gameObject);
                    m_judgeWidget = null;
                }
            }
        }
    }

    /// <summary>
    /// Stores the whole performance proto on the robot whose id equals clientid, when that robot
    /// exists.
    /// </summary>
    void OnPerformanceSync(RecvProtoEvent ev)
    {
        S2C_性能体系_Notify_数据 proto = (S2C_性能体系_Notify_数据)ev.proto;
        if (proto.clientid != 0 && HasRobot(proto.clientid))
        {
            m_dataMgr.robots[proto.clientid].performance = proto;
        }
    }

    void OnHitNotify(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        HitNotify d = ev.proto as HitNotify;
    }

    void OnFirstBlood(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        first_blood proto = ev.proto as first_blood;
    }

    void OnWarningAck(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        WarningNotify proto = (WarningNotify)ev.proto;
    }

    void OnOverLimit(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        OverLimitNotify proto = ev.proto as OverLimitNotify;
    }


    /// <summary>
    /// Handles the periodic full sync in two passes. The first copies HP, warning counts and damage
    /// for each team index below MAXTEAMID, plus the red and blue blood pack, gain point and coin
    /// values. The second walks every robot in DataManager, maps its id to a slot of robotsSyncData
    /// through UserIDConvertor, and copies that slot's live values. Robots whose id maps to -1 keep
    /// their old data.
    /// </summary>
    public void OnServerSync(RecvProtoEvent ev)
    {
        ServerSync proto = ev.proto as ServerSync;

        // Game clock values and the gain point cooldown are copied as sent, with no unit
        // conversion here.
        m_dataMgr.passTime = proto.passTime;

        m_dataMgr.leftTime = proto.leftTime;

        m_dataMgr.中心增益点冷却时间 = proto.中心增益点冷却时间;

        for (int i = 0; i < (int)DataRef.E_TEAM.MAXTEAMID; ++i)
        {
            // TotalHP and CurrentHP are cast to int. The other team fields are assigned directly.
            m_dataMgr.teamInfos[i].totalHP = (int)proto.teaminfo[i].TotalHP;
            m_dataMgr.teamInfos[i].currentHP = (int)proto.teaminfo[i].CurrentHP;
            m_dataMgr.teamInfos[i].warning1Count = proto.teaminfo[i].Warning1Count;
            m_dataMgr.teamInfos[i].warning2Count = proto.teaminfo[i].Warning2Count;
            m_dataMgr.teamInfos[i].warning3Count = proto.teaminfo[i].Warning3Count;
            m_dataMgr.teamInfos[i].totalHurt = proto.teaminfo[i].TotalHurt;

            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].bloodPackNum = (int)proto.teaminfo[(int)DataRef.E_TEAM.RedTeam].血包数量;
            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].gainPointData = (int)proto.teaminfo[(int)DataRef.E_TEAM.RedTeam].中心增益点能量;
            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].coinNum = proto.teaminfo[(int)DataRef.E_TEAM.RedTeam].金币数量;

            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].bloodPackNum = (int)proto.teaminfo[(int)DataRef.E_TEAM.BlueTeam].血包数量;
            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].gainPointData = (int)proto.teaminfo[(int)DataRef.E_TEAM.BlueTeam].中心增益点能量;
            m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].coinNum = proto.teaminfo[(int)DataRef.E_TEAM.BlueTeam].金币数量;
        }

        var iter = m_dataMgr.GetRobotDataIterator();

        foreach (RobotData it in iter)
        {
            int id = it.id;
            // index is the robot's position inside robotsSyncData, not its id. Robots are stored
            // by id in m_dataMgr.robots, so both numbers are needed below.
            int index = UserIDConvertor.GetRobotIndexByID(id);
            if (index == -1)
            {
                continue;
            }
            m_dataMgr.robots[id].userid = proto.robotsSyncData[index].userid;
            m_dataMgr.robots[id].curhp = proto.robotsSyncData[index].curhp;
            m_dataMgr.robots[id].voltage = proto.robotsSyncData[index].voltage;
            m_dataMgr.robots[id].current = proto.robotsSyncData[index].current;
            m_dataMgr.robots[id].rssi = proto.robotsSyncData[index].rssi;

            m_dataMgr.robots[id].curPower = proto.robotsSyncData[index].curPower;
            m_dataMgr.robots[id].cachePower = proto.robotsSyncData[index].cachePower;
            
            // Each robot has two small shooter slots and one big shooter slot. The two small slots
            // come from the wire fields ending in 1 and 2.
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter1].curSmallSpeed = proto.robotsSyncData[index].curSmallSpeed1;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter1].curSmallFreq = proto.robotsSyncData[index].curSmallFreq1;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter1].curSmallHeatEnergy = proto.robotsSyncData[index].curSmallHeatEnergy1;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter1].curSmallHeatEnergyCoolRate = proto.robotsSyncData[index].curSmallHeatEnergyCoolRate1;

            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter2].curSmallSpeed = proto.robotsSyncData[index].curSmallSpeed2;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter2].curSmallFreq = proto.robotsSyncData[index].curSmallFreq2;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter2].curSmallHeatEnergy = proto.robotsSyncData[index].curSmallHeatEnergy2;
            m_dataMgr.robots[id].smallShooters[(int)DataRef.ESMALLSHOOTER.Shooter2].curSmallHeatEnergyCoolRate = proto.robotsSyncData[index].curSmallHeatEnergyCoolRate2;

            m_dataMgr.robots[id].bigShooters[(int)DataRef.EBIGSHOOTER.Shooter].curBigSpeed = proto.robotsSyncData[index].curBigSpeed;
            m_dataMgr.robots[id].bigShooters[(int)DataRef.EBIGSHOOTER.Shooter].curBigFreq = proto.robotsSyncData[index].curBigFreq;
            m_dataMgr.robots[id].bigShooters[(int)DataRef.EBIGSHOOTER.Shooter].curBigHeatEnergy = proto.robotsSyncData[index].curBigHeatEnergy;
            m_dataMgr.robots[id].bigShooters[(int)DataRef.EBIGSHOOTER.Shooter].curBigHeatEnergyCoolRate = proto.robotsSyncData[index].curBigHeatEnergyCoolRate;
            m_dataMgr.robots[id].curExp = proto.robotsSyncData[index].curExp;

            // RebornRFID becomes true only when the byte is exactly 1.
            m_dataMgr.robots[id].RebornRFID = (proto.robotsSyncData[index].RebornRFID == 1) ? true : false;

            m_dataMgr.robots[id].x = proto.robotsSyncData[index].x;
            m_dataMgr.robots[id].y = proto.robotsSyncData[index].y;

            m_dataMgr.robots[id].z = proto.robotsSyncData[index].z;
            m_dataMgr.robots[id].compass = proto.robotsSyncData[index].compass;

            m_dataMgr.robots[id].byAttackTotal = proto.robotsSyncData[index].byAttackTotal;

            m_dataMgr.robots[id].murderId = proto.robotsSyncData[index].murderId;

            m_dataMgr.robots[id].RTSHpChangeVal = proto.robotsSyncData[index].rtsDmgData;

            m_dataMgr.robots[id].warningCredit = proto.robotsSyncData[index].warningCredit;
        }
    }

    /// <summary>
    /// Copies one robot's module presence counts, per-module online flags and raw error codes.
    /// Messages for unknown robot ids are dropped. Each byte flag becomes true only when it equals
    /// 1.
    /// </summary>
    void OnModuleStateSync(RecvProtoEvent ev)
    {
        RobotModuleErrorInfo proto = (RobotModuleErrorInfo)ev.proto;
        int robotid = proto.robotid;
        if (!HasRobot(robotid))
        {
            return;
        }
       
        m_dataMgr.robots[robotid].wifiModule = (proto.powerNum == 1) ? true : false;
        
        m_dataMgr.robots[robotid].rfidNum = proto.rfidNum;
        m_dataMgr.robots[robotid].rfid0 = (proto.rfid0 == 1) ? true : false;
        m_dataMgr.robots[robotid].rfid1 = (proto.rfid1 == 1) ? true : false;
    
        m_dataMgr.robots[robotid].bloodNum = proto.bloodNum;
        m_dataMgr.robots[robotid].blood0 = (proto.blood0 == 1) ? true : false;
        m_dataMgr.robots[robotid].blood1 = (proto.blood1 == 1) ? true : false;
        m_dataMgr.robots[robotid].blood2 = (proto.blood2 == 1) ? true : false;
      
        m_dataMgr.robots[robotid].smallShooterDetectNum = proto.smallShooterDetectNum;
        m_dataMgr.robots[robotid].smallshooterDetect0 = (proto.smallshooterDetect0 == 1) ? true : false;
        m_dataMgr.robots[robotid].smallshooterDetect1 = (proto.smallshooterDetect1 == 1) ? true : false;
        
        m_dataMgr.robots[robotid].bigShooterDetectNum = proto.bigShooterDetectNum;
        m_dataMgr.robots[robotid].bigshooterDetect = (proto.bigshooterDetect == 1) ? true : false;
     
        m_dataMgr.robots[robotid].uwb = (proto.uwb == 1) ? true : false;
        m_dataMgr.robots[robotid].uwbNum = proto.uwbNum;
     
        m_dataMgr.robots[robotid].strikeNum = proto.strikeNum;
        m_dataMgr.robots[robotid].strike0 = (proto.strike0 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike1 = (proto.strike1 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike2 = (proto.strike2 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike3 = (proto.strike3 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike4 = (proto.strike4 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike5 = (proto.strike5 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike6 = (proto.strike6 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike7 = (proto.strike7 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike8 = (proto.strike8 == 1) ? true : false;
        m_dataMgr.robots[robotid].strike9 = (proto.strike9 == 1) ? true : false;

        m_dataMgr.robots[robotid].cameraNum = proto.cameraNum;
        m_dataMgr.robots[robotid].camera = (proto.camera == 1) ? true : false;

        m_dataMgr.robots[robotid].capNum = proto.capNum;
        m_dataMgr.robots[robotid].cap = (proto.cap == 1) ? true : false;

        // Which shooter-detect slots count as present depends on the robot type. Infantry always
        // has slot 1 and has slot 0 only with the extra shooter. Hero always has slot 0 and has
        // slot 2 only with it. Sentry has slot 0 only with it, and engineer gets slots 0 and 2.
        // Other types, and slots not named for a type, keep their previous values.
        m_dataMgr.robots[robotid].ishasExShooter = proto.ishasExShooter;
        if ( m_dataMgr.robots[robotid].type == (int)ROBOT_TYPE.INFANTRY)
        {
            if (m_dataMgr.robots[robotid].ishasExShooter == 1)
            {
                m_dataMgr.robots[robotid].hasshooterDetect0 = true;
            }
            else
            {
                m_dataMgr.robots[robotid].hasshooterDetect0 = false;
            }
            m_dataMgr.robots[robotid].hasshooterDetect1 = true;
        }
        else if (m_dataMgr.robots[robotid].type == (int)ROBOT_TYPE.HERO)
        {
            if (m_dataMgr.robots[robotid].ishasExShooter == 1)
            {
                m_dataMgr.robots[robotid].hasshooterDetect2 = true;
            }
            else
            {
                m_dataMgr.robots[robotid].hasshooterDetect2 = false;
            }
            m_dataMgr.robots[robotid].hasshooterDetect0 = true;
        }
        else if (m_dataMgr.robots[robotid].type == (int)ROBOT_TYPE.SENTRY)
        {
            if (m_dataMgr.robots[robotid].ishasExShooter == 1)
            {
                m_dataMgr.robots[robotid].hasshooterDetect0 = true;
            }
            else
            {
                m_dataMgr.robots[robotid].hasshooterDetect0 = false;
            }
        }
        else if (m_dataMgr.robots[robotid].type == (int)ROBOT_TYPE.ENGINEER)
        {
            m_dataMgr.robots[robotid].hasshooterDetect0 = true;
            m_dataMgr.robots[robotid].hasshooterDetect2 = true;
        }

        //装甲板
        m_dataMgr.robots[robotid].moduleInfo.armor0 = proto.error_code.armor0;
        m_dataMgr.robots[robotid].moduleInfo.armor1 = proto.error_code.armor1;
        m_dataMgr.robots[robotid].moduleInfo.armor2 = proto.error_code.armor2;
        m_dataMgr.robots[robotid].moduleInfo.armor3 = proto.error_code.armor3;
        m_dataMgr.robots[robotid].moduleInfo.armor4 = proto.error_code.armor4;
        m_dataMgr.robots[robotid].moduleInfo.armor5 = proto.error_code.armor5;
        m_dataMgr.robots[robotid].moduleInfo.armor6 = proto.error_code.armor6;
        m_dataMgr.robots[robotid].moduleInfo.armor7 = proto.error_code.armor7;
        m_dataMgr.robots[robotid].moduleInfo.armor8 = proto.error_code.armor8;
        m_dataMgr.robots[robotid].moduleInfo.armor9 = proto.error_code.armor9;
        //发射机构
        m_dataMgr.robots[robotid].moduleInfo.shooterDetect0 = proto.error_code.shooterDetect0;
        m_dataMgr.robots[robotid].moduleInfo.shooterDetect1 = proto.error_code.shooterDetect1;
        m_dataMgr.robots[robotid].moduleInfo.shooterDetect2 = proto.error_code.shooterDetect2;
        m_dataMgr.robots[robotid].moduleInfo.power = proto.error_code.power;
        //rfid
        m_dataMgr.robots[robotid].moduleInfo.rfid0 = proto.error_code.rfid0;
        m_dataMgr.robots[robotid].moduleInfo.rfid1 = proto.error_code.rfid1;
        m_dataMgr.robots[robotid].moduleInfo.camera = proto.error_code.camera;
        //血量模块
        m_dataMgr.robots[robotid].moduleInfo.blood0 = proto.error_code.blood0;
        m_dataMgr.robots[robotid].moduleInfo.blood1 = proto.error_code.blood1;
        //uwb模块
        m_dataMgr.robots[robotid].moduleInfo.uwb = proto.error_code.uwb;
        //超级电容模块
        m_dataMgr.robots[robotid].moduleInfo.cap = proto.error_code.cap;
    }

    /// <summary>
    /// Team names, scores and round numbers arrive as a GB2312 byte buffer. After null padding is
    /// trimmed, the text goes through Utility.GetGB2312FromBase64 and the result is parsed as a
    /// JSON object.
    /// </summary>
    void OnTeamData(RecvProtoEvent ev)
    {
        S1ProtoTeamInfoNotify proto = (S1ProtoTeamInfoNotify)ev.proto;
        string strJson = UnicodeEncoding.GetEncoding("gb2312").GetString(proto.data);
        strJson = strJson.Trim('\0');
        #region 解析获取的的I18数据

        string result = Utility.GetGB2312FromBase64(strJson);

        JObject jObject = JObject.Parse(result);
        // Empty numeric fields fall back to 0 and an empty division falls back to "Local"; a JSON
        // null also prints as empty and takes the fallback. int.Parse throws on non-numeric text,
        // and a missing key yields a null token whose ToString throws. Either way the handler
        // stops, and fields already set keep their new values.
        m_dataMgr.web_gameid = string.IsNullOrEmpty(jObject["game_id"].ToString()) ? 0 : int.Parse(jObject["game_id"].ToString());

        m_dataMgr.division = string.IsNullOrEmpty(jObject["division"].ToString()) ? "Local" : jObject["division"].ToString();

        // College and team names are read from objects nested under red_team and blue_team.
        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].college_name = jObject["red_team"]["college_name"].ToString();
        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].college_name = jObject["blue_team"]["college_name"].ToString();
        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].team_name = jObject["red_team"]["name"].ToString();
        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].team_name = jObject["blue_team"]["name"].ToString();

        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.RedTeam].score = string.IsNullOrEmpty(jObject["red_score"].ToString()) ? 0 : int.Parse(jObject["red_score"].ToString());
        m_dataMgr.teamInfos[(int)DataRef.E_TEAM.BlueTeam].score = string.IsNullOrEmpty(jObject["blue_score"].ToString()) ? 0 : int.Parse(jObject["blue_score"].ToString());
        m_dataMgr.currentRound = string.IsNullOrEmpty(jObject["round"].ToString()) ? 0 : int.Parse(jObject["round"].ToString());
        m_dataMgr.totalRound = string.IsNullOrEmpty(jObject["total_round"].ToString()) ? 0 : int.Parse(jObject["total_round"].ToString());
        #endregion
    }

    void OnBuffNotify(RecvProtoEvent ev)
    {
    }

    /// <summary>
    /// Toggles the GM widget. The first event creates it, and the next one asks it to close through
    /// ReturnEvent and drops the reference. While the widget is playing its animation, the event is
    /// ignored and the widget stays tracked.
    /// </summary>
    void OnGMEvent(GMEventNotify ev)
    {
        if (m_gmWidget == null)
        {
            m_gmWidget = UIWidgetFactory.Instance.CreateGMWidget();
        }
        else
        {
            var gm = m_gmWidget.GetComponent<GMWidget>();
            if (gm.isPlayingAnimation)
            {
                return;
            }

            gm.ReturnEvent();
            m_gmWidget = null;
        }

    }

    /// <summary>
    /// Copies the slower-changing base values for 22 slots: level, fixed limits, experience values
    /// and reborn cooldowns. Each slot index 0..21 is turned into a robot id with
    /// UserIDConvertor.GetRobotIDByIndex before robots is indexed.
    /// </summary>
    void OnServerBaseSync(RecvProtoEvent ev)
    {
        ServerBaseSync proto = ev.proto as ServerBaseSync;
        for (int i=0; i< 22; ++i)
        {
            int id = UserIDConvertor.GetRobotIDByIndex(i);

            m_dataMgr.robots[id].level = proto.robotsBaseSyncData[i].level;
            m_dataMgr.robots[id].fixHp = proto.robotsBaseSyncData[i].fixHp;
            m_dataMgr.robots[id].cpuID = proto.robotsBaseSyncData[i].cpuID;
            m_dataMgr.robots[id].fixPower = proto.robotsBaseSyncData[i].fixPower;

            m_dataMgr.robots[id].fixSmallSpeed = proto.robotsBaseSyncData[i].fixSmallSpeed;
            m_dataMgr.robots[id].fixSmallFreq = proto.robotsBaseSyncData[i].fixSmallFreq;
            m_dataMgr.robots[id].fixSmallHeatEnergy = proto.robotsBaseSyncData[i].fixSmallHeatEnergy;
            m_dataMgr.robots[id].fixSmallHeatEnergyCoolRate = proto.robotsBaseSyncData[i].fixSmallHeatEnergyCoolRate;

            m_dataMgr.robots[id].fixBigSpeed = proto.robotsBaseSyncData[i].fixBigSpeed;
            m_dataMgr.robots[id].fixBigFreq = proto.robotsBaseSyncData[i].fixBigFreq;
            m_dataMgr.robots[id].fixBigHeatEnergy = proto.robotsBaseSyncData[i].fixBigHeatEnergy;
            m_dataMgr.robots[id].fixBigHeatEnergyCoolRate = proto.robotsBaseSyncData[i].fixBigHeatEnergyCoolRate;

            m_dataMgr.robots[id].expOffer = proto.robotsBaseSyncData[i].expOffer;
            m_dataMgr.robots[id].fixExpUpgradeNeed = proto.robotsBaseSyncData[i].fixExpUpgradeNeed;
            m_dataMgr.robots[id].fixExpAddRate = proto.robotsBaseSyncData[i].fixExpAddRate;
            m_dataMgr.robots[id].curExpAddRate = proto.robotsBaseSyncData[i].curExpAddRate;

            m_dataMgr.robots[id].fixRebornCD = proto.robotsBaseSyncData[i].fixRebornCD;
            m_dataMgr.robots[id].curRebornCD = proto.robotsBaseSyncData[i].curRebornCD;
        }
    }

    /// <summary>
    /// Loads the initial state after connecting: game mode, progress and pause flag, status flags
    /// for the 22 robot slots, and client status for robots 1..6 and 101..106. It ends with a
    /// success log and the same local GameProgressNotify broadcast as OnCurGamePorgressNotify,
    /// without touching the timing widget.
    /// </summary>
    private void OnFirstSyncAck(RecvProtoEvent ev)
    {
        FirstSync proto = (FirstSync)ev.proto;

        m_dataMgr.GameMode = proto.gameMode;

        m_dataMgr.progress = proto.battleFirstData.progress;
        m_dataMgr.isPaused = (proto.battleFirstData.isPaused == 1) ? true : false;

        for (int i = 0; i < 22; ++i)
        {
            int id = UserIDConvertor.GetRobotIDByIndex(i);

            // Slots with no robot entry are skipped, and their status flags keep their old values.
            if (m_dataMgr.robots[id] == null)
            {
                continue;
            }
            m_dataMgr.robots[id].robotStatus.connState = (proto.robotstatus[i].connState == 1) ? true : false;
            m_dataMgr.robots[id].robotStatus.joinState = (proto.robotstatus[i].joinState == 1) ? true : false;
            m_dataMgr.robots[id].robotStatus.survivalState = (proto.robotstatus[i].survivalState == 1) ? true : false;

            m_dataMgr.robots[id].robotStatus.deathSubState = proto.robotstatus[i].deathSubState;
            m_dataMgr.robots[id].robotStatus.moduleOnline = (proto.robotstatus[i].moduleOnline == 1) ? true : false;
            m_dataMgr.robots[id].robotStatus.wifiWeak = (proto.robotstatus[i].wifiWeak == 1) ? true : false;
            m_dataMgr.robots[id].robotStatus.batteryLow = (proto.robotstatus[i].batteryLow == 1) ? true : false;
        }

        // The client status array is packed. Robots 1..6 use entries 0..5, and robots 101..106 use
        // entries 6..11, because i - 100 + 5 turns 101 into 6 and 106 into 11.
        for (int i = 1; i <= 6; ++i)
        {
            m_dataMgr.robots[i].clientStatusData = proto.clinetStatus[i - 1];
        }
        for (int i = 101; i <= 106; ++i)
        {
            m_dataMgr.robots[i].clientStatusData = proto.clinetStatus[i - 100 + 5];
        }

        LogManager.AddSucLog("已连接至服务器", LogType.System);
        GameProgressNotify data = new GameProgressNotify();
        data.curProgress = m_dataMgr.progress;
        data.isPause = m_dataMgr.isPaused;
        MainLoop.SendMessage(data);
    }


    /// <summary>
    /// DataManager's rune table is 1-based, so proto entry i goes to slot i + 1. Entry 0 lands in
    /// slot 1, and slot 0 is never written here.
    /// </summary>
    private void OnRuneSync(RecvProtoEvent ev)
    {
        AttackRuneStatusSyncData proto = (AttackRuneStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.ERUNE_ID.MAXRUNE; ++i)
        {
            m_dataMgr.attackRuneStatus[i + 1].status = proto.attackRuneStatus[i].status;
            m_dataMgr.attackRuneStatus[i + 1].online = proto.attackRuneStatus[i].online;
            m_dataMgr.attackRuneStatus[i + 1].robotID = proto.attackRuneStatus[i].robotID;
            m_dataMgr.attackRuneStatus[i + 1].teamid = proto.attackRuneStatus[i].teamid;
            m_dataMgr.attackRuneStatus[i + 1].round = proto.attackRuneStatus[i].round;
            m_dataMgr.attackRuneStatus[i + 1].remainTime = proto.attackRuneStatus[i].remainTime;
            m_dataMgr.attackRuneStatus[i + 1].errorCode = proto.attackRuneStatus[i].errorCode;
        }
    }


    /// <summary>
    /// Uses the same 1-based layout as the rune table: proto entry i fills silo slot i + 1 for
    /// MAXSILO entries, copying every field on each message.
    /// </summary>
    private void OnSiloSyncAck(RecvProtoEvent ev)
    {
        SiloDevStatusSyncData proto = (SiloDevStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.ESILO_ID.MAXSILO; ++i)
        {
            m_dataMgr.siloDevStatus[i + 1].online = proto.silotDevStatus[i].online;
            m_dataMgr.siloDevStatus[i + 1].door_status = proto.silotDevStatus[i].door_status;
            m_dataMgr.siloDevStatus[i + 1].floor_status = proto.silotDevStatus[i].floor_status;
            m_dataMgr.siloDevStatus[i + 1].speed = proto.silotDevStatus[i].speed;
            m_dataMgr.siloDevStatus[i + 1].angle = proto.silotDevStatus[i].angle;
            m_dataMgr.siloDevStatus[i + 1].countdown_time = proto.silotDevStatus[i].countdown_time;
            m_dataMgr.siloDevStatus[i + 1].shoot_check_countdown_time = proto.silotDevStatus[i].shoot_check_countdown_time;
            m_dataMgr.siloDevStatus[i + 1].opened_time_count = proto.silotDevStatus[i].opened_time_count;
            m_dataMgr.siloDevStatus[i + 1].is_detection_windows = proto.silotDevStatus[i].is_detection_windows;
            m_dataMgr.siloDevStatus[i + 1].missileCount = proto.silotDevStatus[i].missileCount;
            m_dataMgr.siloDevStatus[i + 1].is_can_open = proto.silotDevStatus[i].is_can_open;
            m_dataMgr.siloDevStatus[i + 1].silo_cooldown = proto.silotDevStatus[i].silo_cooldown;
            m_dataMgr.siloDevStatus[i + 1].silo_error_code = proto.silotDevStatus[i].silo_error_code;
            m_dataMgr.siloDevStatus[i + 1].missile_hit_count = proto.silotDevStatus[i].missile_hit_count;
        }
    }

    /// <summary>
    /// Robot ids below 100 go to the first outpost slot and all other ids to the second. Only that
    /// one slot is updated per message.
    /// </summary>
    void OnOutpostDeviceNotify(RecvProtoEvent ev)
    {
        OutpostDeviceStatusSync proto = (OutpostDeviceStatusSync)ev.proto;

        int index = 0;

        if (proto.robot_id < 100)
        {
            index = (int)DataRef.E_OUTPOST.OUTPOST_1;
        }
        else
        {
            index = (int)DataRef.E_OUTPOST.OUTPOST_2;
        }

        m_dataMgr.outpostDevStatus[index].robot_id = proto.robot_id;
        m_dataMgr.outpostDevStatus[index].online = proto.online;
        m_dataMgr.outpostDevStatus[index].status_code = proto.status_code;
        m_dataMgr.outpostDevStatus[index].cur_temperature = proto.cur_temperature;
        m_dataMgr.outpostDevStatus[index].temperature_warning = proto.temperature_warning;
    }

    /// <summary>
    /// Uses the same 1-based layout and MAXSILO count as the silo table, reading the door entries
    /// from the proto's silotDevStatus array.
    /// </summary>
    private void OnMotoDoorSyncAck(RecvProtoEvent ev)
    {
        MotoDoorDevStatusSyncData proto = (MotoDoorDevStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.ESILO_ID.MAXSILO; ++i)
        {
            m_dataMgr.motodoorDevStatus[i + 1].online = proto.silotDevStatus[i].online;
            m_dataMgr.motodoorDevStatus[i + 1].door_is_open = proto.silotDevStatus[i].door_is_open;
            m_dataMgr.motodoorDevStatus[i + 1].door_is_auto = proto.silotDevStatus[i].door_is_auto;
            m_dataMgr.motodoorDevStatus[i + 1].error = proto.silotDevStatus[i].error;
        }
    }

    /// <summary>
    /// Both teams' card values are overwritten on every message.
    /// </summary>
    void OnRecoverCardStatus(RecvProtoEvent ev)
    {
        RecoverCardStatus proto = (RecoverCardStatus)ev.proto;
        m_dataMgr.redsappercard = proto.redcard;
        m_dataMgr.bluesappercard = proto.bluecard;
    }

    /// <summary>
    /// The loop is bounded by the length of the proto's time array. Entry i goes to the robot whose
    /// id GetRobotIDByIndex returns for i.
    /// </summary>
    void OnCheckInTimeStampNotify(RecvProtoEvent ev)
    {
        CheckInTimeStampNotifyData proto = (CheckInTimeStampNotifyData)ev.proto;
        for (int i = 0; i < proto.time.Length; ++i)
        {
            m_dataMgr.robots[UserIDConvertor.GetRobotIDByIndex(i)].CheckInTimeStamp = proto.time[i];
        }
    }


    /// <summary>
    /// The loop is bounded by DataManager's robotCapStatus length, so the proto array must hold at
    /// least that many entries or indexing it throws IndexOutOfRangeException.
    /// </summary>
    void OnCapException(RecvProtoEvent ev)
    {
        ExceptionCapData proto = (ExceptionCapData)ev.proto;
        for (int i = 0; i < m_dataMgr.robotCapStatus.Length; ++i)
        {
            m_dataMgr.robotCapStatus[i] = proto.robotcapex[i];
        }
    }

    void OnLineUpException(RecvProtoEvent ev)
    {
        LineupWarning data = (LineupWarning)ev.proto;
    }

    /// <summary>
    /// A TestMode of 1 turns test mode on, and any other value turns it off.
    /// </summary>
    private void OnTestModeAck(RecvProtoEvent ev)
    {
        TestModeAckData proto = (TestModeAckData)ev.proto;
        m_dataMgr.isTestMode = proto.TestMode == 1 ? true : false;
    }

    /// <summary>
    /// Proto entry i fills magazine slot i + 1 for MAXFIRECASE entries, the same 1-based layout as
    /// the rune table.
    /// </summary>
    void OnMagazineSync(RecvProtoEvent ev)
    {
        MagazineStatusSyncData proto = (MagazineStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.EFIRECASE_ID.MAXFIRECASE; ++i)
        {
            m_dataMgr.magazineStatus[i + 1].status = proto.magazineStatus[i].status;
            m_dataMgr.magazineStatus[i + 1].online = proto.magazineStatus[i].online;
            m_dataMgr.magazineStatus[i + 1].curBullet = proto.magazineStatus[i].curBullet;
            m_dataMgr.magazineStatus[i + 1].TotalBullet = proto.magazineStatus[i].TotalBullet;
            m_dataMgr.magazineStatus[i + 1].priErrorCode = proto.magazineStatus[i].priErrorCode;
            m_dataMgr.magazineStatus[i + 1].subErrorCode = proto.magazineStatus[i].subErrorCode;
        }
    }


    /// <summary>
    /// Proto entry i fills slot i + 1 for MAXOUTPOST entries. Each entry carries status, block and
    /// online values for three motors.
    /// </summary>
    void OnBaseRobotDevSync(RecvProtoEvent ev)
    {
        BaseRobotDevStatusSyncData proto = (BaseRobotDevStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.EOUTPOST_ID.MAXOUTPOST; ++i)
        {
            m_dataMgr.baseRobotDevStatus[i + 1].status = proto.baseRobotDevStatus[i].status;
            m_dataMgr.baseRobotDevStatus[i + 1].online = proto.baseRobotDevStatus[i].online;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_status = proto.baseRobotDevStatus[i].base_moto_one_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_block_status = proto.baseRobotDevStatus[i].base_moto_one_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_online_status = proto.baseRobotDevStatus[i].base_moto_one_online_status;

            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_status = proto.baseRobotDevStatus[i].base_moto_two_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_block_status = proto.baseRobotDevStatus[i].base_moto_two_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_online_status = proto.baseRobotDevStatus[i].base_moto_two_online_status;

            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_status = proto.baseRobotDevStatus[i].base_moto_three_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_block_status = proto.baseRobotDevStatus[i].base_moto_three_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_online_status = proto.baseRobotDevStatus[i].base_moto_three_online_status;
        }
    }

    /// <summary>
    /// Unlike the other device tables, ground lights are copied 0-based, so entry i goes to slot i.
    /// </summary>
    void OnGroundLightSync(RecvProtoEvent ev)
    {
        GroundLightStatusSyncData proto = (GroundLightStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.GROUND_LIGHT_BUSINESS_ID.MAXGROUNDLIGHT; ++i)
        {
            m_dataMgr.groundLightStatus[i] = proto.groundLightStatus[i];
        }
    }

    /// <summary>
    /// A null proto is ignored. GameMode is also written by OnFirstSyncAck and OnServerVersionAck,
    /// so whichever of these arrives last decides the mode.
    /// </summary>
    void OnGameModeSync(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        GameModeSync proto = (GameModeSync)ev.proto;
        m_dataMgr.GameMode = proto.GameMode;
    }

    /// <summary>
    /// Proto entry i fills fire point slot i + 1 for MAXSUPPLY entries.
    /// </summary>
    void OnFirePointSync(RecvProtoEvent ev)
    {
        FirePointStatusSyncData proto = (FirePointStatusSyncData)ev.proto;
        for (int i = 0; i < (int)DataRef.ESUPPLY_ID.MAXSUPPLY; ++i)
        {
            m_dataMgr.firePointStatus[i + 1].status = proto.firePointStatus[i].status;
            m_dataMgr.firePointStatus[i + 1].online = proto.firePointStatus[i].online;
            m_dataMgr.firePointStatus[i + 1].currentHp = proto.firePointStatus[i].currentHp;
            m_dataMgr.firePointStatus[i + 1].totalHp = proto.firePointStatus[i].totalHp;
            m_dataMgr.firePointStatus[i + 1].curRobot = proto.firePointStatus[i].curRobot;
            m_dataMgr.firePointStatus[i + 1].errorCode = proto.firePointStatus[i].errorCode;
        }
    }

    void OnRobotConnectStatusSync(RecvProtoEvent ev)
    {
        if (ev.proto == null)
        {
            return;
        }
        RobotConnectStatusSync data = (RobotConnectStatusSync)ev.proto;
        int RobotId = data.robotID;
    }

    /// <summary>
    /// Converts a client id into a robot id: 40 is subtracted, and results above 10 get 90 more.
    /// For example, client 43 becomes robot 3, and client 51 becomes 11 and then robot 101. Ids
    /// that HasRobot rejects are dropped.
    /// </summary>
    void OnClientStatus(RecvProtoEvent ev)
    {
        ClientStatusSync proto = (ClientStatusSync)ev.proto;
        int logicid = proto.clientID - 40;
        if(logicid > 10)
        {
            logicid += 90;
        }
        if (!HasRobot(logicid))
        {
            return;
        }
        m_dataMgr.robots[logicid].clientStatusData = proto.status;
    }

    /// <summary>
    /// Uses the same packing as OnFirstSyncAck: robots 1..6 read entries 0..5, and robots 101..106
    /// read entries 6..11.
    /// </summary>
    void OnAllClientStatus(RecvProtoEvent ev)
    {
        AllClientStatusSync proto = (AllClientStatusSync)ev.proto;
        for (int i = 1; i <= 6; ++i)
        {
            m_dataMgr.robots[i].clientStatusData = proto.status[i - 1];
        }
        for (int i = 101; i <= 106; ++i)
        {
            m_dataMgr.robots[i].clientStatusData = proto.status[i - 100 + 5];
        }
    }


    /// <summary>
    /// Counts only while logged in. If 5 s pass without a heartbeat or login ack resetting
    /// ServerOverTime, the connection is closed and every robot's buff list is emptied. Buff lists
    /// are built only from incremental messages in OnBuffDataSync, so clearing them keeps old
    /// entries from surviving a reconnect.
    /// </summary>
    private void CheckServerUIOffline()
    {

        if (m_dataMgr.LoginStatus == DataManager.LOGIN_STATUS_LOGINED)
        {
            ServerOverTime += Time.deltaTime;
            if (ServerOverTime > 5d)
            {
                ServerOverTime = 0;
                NetManager.Instance.CloseConnect();
                var iter = DataManager.Instance.GetRobotDataIterator();

                foreach (RobotData it in iter)
                {
                    it.buffSlots.Clear();
                }
            }

            // Rune slots 1 and 2 are marked disconnected after 5 s without a RuneSync for that
            // slot, and OnRuneInfoSync resets these timers. Each timer only advances while its
            // slot reports connect == 1.
            if (m_dataMgr.runeInfo[1].connect == 1)
            {
                runeofflinetime1 += Time.deltaTime;
                if (runeofflinetime1 > 5d)
                {
                    runeofflinetime1 = 0;
                    m_dataMgr.runeInfo[1].connect = 0;
                }
            }
            if (m_dataMgr.runeInfo[2].connect == 1)
            {
                runeofflinetime2 += Time.deltaTime;
                if (runeofflinetime2 > 5d)
                {
                    runeofflinetime2 = 0;
                    m_dataMgr.runeInfo[2].connect = 0;
                }
            }
        }
    }

    /// <summary>
    /// Copies the match result into DataManager first, then opens the result panel that displays
    /// it.
    /// </summary>
    void OnICRAResultSync(RecvProtoEvent ev)
    {
        ICRAResultSync proto = (ICRAResultSync)ev.proto;
        m_dataMgr.ICRAResult.gameLeftTime = proto.gameLeftTime;
        m_dataMgr.ICRAResult.blueTeamDamage = proto.blueTeamDamage;
        m_dataMgr.ICRAResult.redTeamDamage = proto.redTeamDamage;
        m_dataMgr.ICRAResult.teamName = proto.teamName;
        m_dataMgr.ICRAResult.attendRobotNumber = proto.attendRobotNumber;
        m_dataMgr.ICRAResult.round = proto.round;
        m_dataMgr.ICRAResult.score = proto.score;
        PannelManager.CreatePannel("Prefabs/ICRAValidateWidget/ICRAResultWidget",true);
    }

    /// <summary>
    /// Every 0.1 s, appends one point (time, value) to the power-threshold series and to the power
    /// series of robots 1..10 and 101..110. All points in one sample share the same
    /// realtimeSinceStartup timestamp.
    /// </summary>
    void RecordRobotPowerData()
    {
        m_powerRecordTime += Time.deltaTime;
        if (m_powerRecordTime > 0.1f)
        {
            // Subtracting 0.1 instead of zeroing keeps the remainder. After a 0.25 s frame, one
            // sample is taken and 0.15 s carries over, so the next frame samples again and the
            // average rate stays near 10 samples a second.
            m_powerRecordTime -= 0.1f;
            float time = Time.realtimeSinceStartup;

            Vector2 point = new Vector2(time, m_dataMgr.powerThreashold);
            // The threshold history keeps the newest 120 points, which is 12 s at 10 Hz. The
            // oldest point is dropped before the new one is added.
            if (m_dataMgr.powerThreashlodSeries.Count >= 120)
            {
                m_dataMgr.powerThreashlodSeries.Dequeue();
            }
            m_dataMgr.powerThreashlodSeries.Enqueue(point);

            for (int i = 1; i <= 10; ++i)
            {
                Vector2 power = new Vector2(time, m_dataMgr.robots[i].curPower);
                // Each robot's power history keeps the newest 100 points, which is 10 s at 10 Hz.
                if (m_dataMgr.robots[i].robotPower.Count >= 100)
                {
                    m_dataMgr.robots[i].robotPower.Dequeue();
                }
                m_dataMgr.robots[i].robotPower.Enqueue(power);
            }

            for (int i = 101; i <= 110; ++i)
            {
                Vector2 power = new Vector2(time, m_dataMgr.robots[i].curPower);
                if (m_dataMgr.robots[i].robotPower.Count >= 100)
                {
                    m_dataMgr.robots[i].robotPower.Dequeue();
                }
                m_dataMgr.robots[i].robotPower.Enqueue(power);
            }
        }
    }

    /// <summary>
    /// supplyId is checked against the table size before the whole proto is stored at that index.
    /// Out-of-range ids are dropped.
    /// </summary>
    void OnSupplySync(RecvProtoEvent ev)
    {
        SupplySync proto = (SupplySync)ev.proto;
        if (proto.supplyId < 0 || proto.supplyId >= m_dataMgr.supplyStatus.Length)
        {
            return;
        }
        m_dataMgr.supplyStatus[proto.supplyId] = proto;

    }

    /// <summary>
    /// Stores one rune device's state at slot runeId + 1, so runeId 0 lands in slot 1. For slots 1
    /// and 2, the message also resets the offline timer that CheckServerUIOffline uses to mark the
    /// rune disconnected.
    /// </summary>
    void OnRuneInfoSync(RecvProtoEvent ev)
    {
        RuneSync proto = (RuneSync)ev.proto;
        byte id = (byte)(proto.runeId + 1);
        if (id == 1)
        {
            runeofflinetime1 = 0;
        }
        else if (id == 2)
        {
            runeofflinetime2 = 0;
        }
        m_dataMgr.runeInfo[id].runeId = proto.runeId;
        m_dataMgr.runeInfo[id].connect = proto.connect;
        m_dataMgr.runeInfo[id].state = proto.state;
        m_dataMgr.runeInfo[id].round = proto.round;
        m_dataMgr.runeInfo[id].time = proto.time;
        m_dataMgr.runeInfo[id].error = proto.error;
        m_dataMgr.runeInfo[id].armor0 = proto.armor0;
        m_dataMgr.runeInfo[id].armor1 = proto.armor1;
        m_dataMgr.runeInfo[id].armor3 = proto.armor3;
        m_dataMgr.runeInfo[id].armor2 = proto.armor2;
        m_dataMgr.runeInfo[id].armor4 = proto.armor4;
        m_dataMgr.runeInfo[id].motor = proto.motor;
        m_dataMgr.runeInfo[id].availble_countdown = proto.availble_countdown;
    }

    void OnElevatorSync(RecvProtoEvent ev)
    {
        ElevatorSync data = (ElevatorSync)ev.proto;
        // The whole proto object is kept as the elevator state.
        m_dataMgr.elevatorInfo = data;
    }

    /// <summary>
    /// The gripper entry is replaced with a new object on every message, so any field not assigned
    /// here reverts to its default. isHasMinerals is stored under IDs.
    /// </summary>
    void OnGripperStateNotify(RecvProtoEvent ev)
    {
        m_dataMgr.gripper = new GripperData();
        GripperStateNotify proto = (GripperStateNotify)ev.proto;
        m_dataMgr.gripper.isconnect = proto.isConnect;

        m_dataMgr.gripper.IDs = proto.isHasMinerals;
        m_dataMgr.gripper.errors = proto.errors;
        m_dataMgr.gripper.gripperStates = proto.gripperStates;
    }
    /// <summary>
    /// Slot 1 of the mineral table holds the red values and slot 2 the blue ones.
    /// </summary>
    void OnMineralNotify(RecvProtoEvent ev)
    {
        MineralInfoSync proto = (MineralInfoSync)ev.proto;
        m_dataMgr.mineralInfo[1].isConnect = proto.isRedConnect;
        m_dataMgr.mineralInfo[1].GoldCount = proto.redGoldCount;
        m_dataMgr.mineralInfo[1].SilverCount = proto.redSilverCount;
        m_dataMgr.mineralInfo[1].InfraredState = proto.redInfraredState;

        m_dataMgr.mineralInfo[2].isConnect = proto.isBlueConnect;
        m_dataMgr.mineralInfo[2].GoldCount = proto.blueGoldCount;
        m_dataMgr.mineralInfo[2].SilverCount = proto.blueSilverCount;
        m_dataMgr.mineralInfo[2].InfraredState = proto.blueInfraredState;
    }

    /// <summary>
    /// Robot ids below 100 fill the red exchange entry and all others the blue one. Both branches
    /// copy the same set of fields.
    /// </summary>
    void OnExchangeProStateNotify(RecvProtoEvent ev)
    {
        ExchangeProState proto = (ExchangeProState)ev.proto;
        if (proto.robot_id < 100)
        {
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].robot_id = proto.robot_id;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].is_online = proto.is_online;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].radar_state = proto.radar_state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].rfid_state = proto.rfid_state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].IR1 = proto.IR1;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].IR2 = proto.IR2;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].x = proto.x;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].y = proto.y;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].z = proto.z;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].pitch = proto.pitch;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].roll = proto.roll;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].yaw = proto.yaw;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].error_code = proto.error_code;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].goldCount = proto.goldCount;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].silverCount = proto.silverCount;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].state = proto.state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_R].mineral_rfid_state = proto.mineral_rfid_state;
        }
        else
        {
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].robot_id = proto.robot_id;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].is_online = proto.is_online;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].radar_state = proto.radar_state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].rfid_state = proto.rfid_state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].IR1 = proto.IR1;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].IR2 = proto.IR2;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].x = proto.x;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].y = proto.y;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].z = proto.z;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].pitch = proto.pitch;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].roll = proto.roll;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].yaw = proto.yaw;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].error_code = proto.error_code;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].goldCount = proto.goldCount;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].silverCount = proto.silverCount;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].state = proto.state;
            m_dataMgr.exchangeInfoPro[(int)DataRef.EEnginner.E_B].mineral_rfid_state = proto.mineral_rfid_state;

        }
    }

    /// <summary>
    /// An envId matching SKY is stored as the red entry and one matching ARIID as the blue entry.
    /// Any other envId is dropped.
    /// </summary>
    void OnAirportSync(RecvProtoEvent ev)
    {
        AirportSync proto = (AirportSync)ev.proto;
        if (proto.envId == (int)DataRef.EFLYCAT.SKY)
        {
            m_dataMgr.airportInfo[(int)DataRef.TEAMLIST.RED_ALLIANCE] = proto;
        }
        if (proto.envId == (int)DataRef.EFLYCAT.ARIID)
        {
            m_dataMgr.airportInfo[(int)DataRef.TEAMLIST.BLUE_ALLIANCE] = proto;
        }
    }

    /// <summary>
    /// team_id 0 is stored as red and 1 as blue, and any other value is dropped. The whole proto
    /// object is kept.
    /// </summary>
    void OnSafetySync(RecvProtoEvent ev)
    {
        if (ev == null || ev.proto == null)
        {
            return;
        }
        FlycatStatusSync proto = (FlycatStatusSync)ev.proto;
        if (proto.team_id == 0)
        {
            m_dataMgr.flycat[(int)DataRef.TEAMLIST.RED_ALLIANCE] = proto;
        }
        if (proto.team_id == 1)
        {
            m_dataMgr.flycat[(int)DataRef.TEAMLIST.BLUE_ALLIANCE] = proto;
        }
    }

    void OnShieldData(RecvProtoEvent ev)
    {
        // Like the island energy and sundry handlers below, this stores the whole proto object in
        // DataManager and replaces the previous one.
        SHIELDDATA proto = (SHIELDDATA)ev.proto;
        m_dataMgr.ShieldData = proto;
    }

    void OnIslandEnergyDataSync(RecvProtoEvent ev)
    {
        IslandEnergyData proto = (IslandEnergyData)ev.proto;
        m_dataMgr.islandEnergyData = proto;
    }

    void OnSyncSundry(RecvProtoEvent ev)
    {
        SundryInfo proto = (SundryInfo)ev.proto;
        m_dataMgr.sundry = proto;
    }

    /// <summary>
    /// clientid is used directly as the robot id, and the message is dropped unless HasRobot
    /// accepts it.
    /// </summary>
    void OnTuchuanSpeed(RecvProtoEvent ev)
    {
        vtm_speed_sync proto = (vtm_speed_sync)ev.proto;
        if (!HasRobot(proto.clientid))
        {
            return;
        }
        m_dataMgr.robots[proto.clientid].vtmData = proto;
    }

    /// <summary>
    /// The server version is decoded as UTF-8, trimmed of null padding and shown on the label. The
    /// mode checks below then read the trimmed string.
    /// </summary>
    void OnServerVersionAck(RecvProtoEvent ev)
    {
        ServerVersion proto = (ServerVersion)ev.proto;
        m_dataMgr.serverVersion = UnicodeEncoding.UTF8.GetString(proto.version);
        m_dataMgr.serverVersion = m_dataMgr.serverVersion.Trim('\0');
        Serverversion.text = "ServerVersion " + m_dataMgr.serverVersion;

        // "1v1" is tested before "ICRA", so a version containing both selects E_MODULE. A version
        // containing neither leaves GameMode as it was.
        if (m_dataMgr.serverVersion.Contains("1v1"))
        {
            m_dataMgr.GameMode = (int)DataRef.E_ICRA_MODE.E_MODULE;
        }
        else if (m_dataMgr.serverVersion.Contains("ICRA"))
        {
            m_dataMgr.GameMode = (int)DataRef.E_ICRA_MODE.E_ICRA;
        }
    }

    /// <summary>
    /// Keeps each robot's buff list in step with server operations keyed by buff_uid: 1 adds or
    /// refreshes, 2 updates only, and 0 removes. The list is also cleared on server timeout in
    /// CheckServerUIOffline.
    /// </summary>
    void OnBuffDataSync (RecvProtoEvent ev)
    {
        BuffDataSync proto = (BuffDataSync)ev.proto;
        int index = (int)proto.role_uid;
        if (!HasRobot(index))
        {
            return;
        }
        if(proto.operation == 1)
        {
            bool isRefresh = false;
            // A refresh walks the whole list without breaking, so every slot with this buff_uid is
            // updated. msg_params is set only when a buff is first added.
            for (int i = 0; i < m_dataMgr.robots[index].buffSlots.Count; ++i)
            {
                if(m_dataMgr.robots[index].buffSlots[i].buff_uid == proto.buff_uid)
                {
                    isRefresh = true;
                    m_dataMgr.robots[index].buffSlots[i].role_uid = proto.role_uid;
                    m_dataMgr.robots[index].buffSlots[i].buff_uid = proto.buff_uid;
                    m_dataMgr.robots[index].buffSlots[i].buff_tid = proto.buff_tid;
                    m_dataMgr.robots[index].buffSlots[i].buff_level = proto.buff_level;
                    m_dataMgr.robots[index].buffSlots[i].buff_visible = proto.buff_visible;
                    m_dataMgr.robots[index].buffSlots[i].buff_max_time = proto.buff_max_time;
                    m_dataMgr.robots[index].buffSlots[i].buff_left_time = proto.buff_left_time;
                }
            }
            // A buff_uid that is not found is appended as a new slot. Its msg_params is decoded as
            // GB2312 and trimmed of null padding.
            if (!isRefresh)
            {
                BuffData data = new BuffData();
                data.role_uid = proto.role_uid;
                data.buff_uid = proto.buff_uid;
                data.buff_tid = proto.buff_tid;
                data.buff_level = proto.buff_level;
                data.buff_visible = proto.buff_visible;
                data.buff_max_time = proto.buff_max_time;
                data.buff_left_time = proto.buff_left_time;



                data.msg_params = System.Text.Encoding.GetEncoding("gb2312").GetString(proto.msg_params);
                data.msg_params = data.msg_params.Trim('\0');
                m_dataMgr.robots[index].buffSlots.Add(data);
                Debug.Log(string.Format("添加BUFF: role_uid:{0} , buff_uid:{1} ,buff_tid:{2} ,buff_level:{3} ,buff_visible:{4} ,buff_max_time:{5} ,buff_left_time:{6}",
                    data.role_uid,
                    data.buff_uid,
                    data.buff_tid,
                    data.buff_level,
                    data.buff_visible,
                    data.buff_max_time,
                    data.buff_left_time));
            }
        }
        else if (proto.operation == 2)
        {
            // Operation 2 only updates existing slots with this buff_uid. An unknown buff_uid is
            // ignored rather than added.
            for (int i = 0; i < m_dataMgr.robots[index].buffSlots.Count; ++i)
            {
                if (m_dataMgr.robots[index].buffSlots[i].buff_uid == proto.buff_uid)
                {
                    m_dataMgr.robots[index].buffSlots[i].role_uid = proto.role_uid;
                    m_dataMgr.robots[index].buffSlots[i].buff_uid = proto.buff_uid;
                    m_dataMgr.robots[index].buffSlots[i].buff_tid = proto.buff_tid;
                    m_dataMgr.robots[index].buffSlots[i].buff_level = proto.buff_level;
                    m_dataMgr.robots[index].buffSlots[i].buff_visible = proto.buff_visible;
                    m_dataMgr.robots[index].buffSlots[i].buff_max_time = proto.buff_max_time;
                    m_dataMgr.robots[index].buffSlots[i].buff_left_time = proto.buff_left_time;
                }
            }

        }
        else if(proto.operation == 0)
        {
            // Operation 0 removes only the first slot with this buff_uid; the break matters
            // because RemoveAt shifts later slots down. Any duplicate stays, and operations other
            // than 0, 1 and 2 do nothing.
            for (int i = 0; i < m_dataMgr.robots[index].buffSlots.Count; ++i)
            {
                if (m_dataMgr.robots[index].buffSlots[i].buff_uid == proto.buff_uid)
                {
                    BuffData removed = m_dataMgr.robots[index].buffSlots[i];
                    m_dataMgr.robots[index].buffSlots.RemoveAt(i);
                    Debug.Log(string.Format("删除BUFF: role_uid:{0} , buff_uid:{1} ,buff_tid:{2} ,buff_level:{3} ,buff_visible:{4} ,buff_max_time:{5} ,buff_left_time:{6}",
                        removed.role_uid,
                        removed.buff_uid,
                        removed.buff_tid,
                        removed.buff_level,
                        removed.buff_visible,
                        removed.buff_max_time,
                        removed.buff_left_time));
                    break;
                }
            }
        }

    }

    /// <summary>
    /// The parameters are decoded as GB2312, trimmed, passed through
    /// UserIDConvertor.GetGB2312FromBase64, trimmed again and split on commas. msg_enum then
    /// selects how they are used.
    /// </summary>
    void OnShowMessage(RecvProtoEvent ev)
    {
        ShowMessage proto = (ShowMessage)ev.proto;

        var str2 = System.Text.Encoding.GetEncoding("gb2312").GetString(proto.msg_params);
        string result = UserIDConvertor.GetGB2312FromBase64(str2.TrimEnd('\0'));
        result = result.TrimEnd('\0');
        // Even an empty result splits into one empty string, so msgparams[0] always exists; an
        // empty value simply fails TryParse and ends the handler.
        string[] msgparams = result.Split(',');
        MarqueeType type = (MarqueeType)proto.msg_enum;
        switch (type)
        {
            // Only the logged-in case is handled. Its first parameter is a robot id, and that
            // robot is flagged as conflicting for 10 s, which UpdateIDConflict counts down. All
            // other message types are ignored.
            case MarqueeType.S0_RoleIsLoggedIn://RoleIsLoggedIn
                {
                    int robotid;
                    if (!int.TryParse(msgparams[0], out robotid) || !HasRobot(robotid))
                    {
                        return;
                    }
                    if (m_dataMgr.robots[robotid].robotStatus == null)
                    {
                        return;
                    }

                    m_dataMgr.robots[robotid].robotStatus.idConflict = true;
                    m_dataMgr.robots[robotid].robotStatus.idConflict_timer = 10f;
                }
                break;
        }
    }

    /// <summary>
    /// Accepts ids 1 through 199 whose robot entry is not null. Id 0 and negative ids are always
    /// rejected.
    /// </summary>
    private bool HasRobot(int id)
    {
        return id >= 1 && id < 200 && m_dataMgr.robots[id] != null;
    }

    /// <summary>
    /// Returns how many bytes may be copied. A negative length gives 0, a length above the array
    /// gives the array length, and anything else is returned unchanged. Because len is a long, int,
    /// uint or ushort lengths convert to it implicitly.
    /// </summary>
    private static int ClampLength(long len, int available)
    {
        if (len < 0)
        {
            return 0;
        }
        return len > available ? available : (int)len;
    }

    #region 数据字段
    /// <summary>
    /// Seconds accumulated toward the next 0.1 s power sample. RecordRobotPowerData carries any
    /// remainder over to the next frame.
    /// </summary>
    private float m_powerRecordTime;
    /// <summary>
    /// Seconds since the last RuneSync for rune slots 1 and 2, reset in OnRuneInfoSync and checked
    /// against 5 s in CheckServerUIOffline.
    /// </summary>
    private float runeofflinetime1 = 0;
    private float runeofflinetime2 = 0;

    /// <summary>
    /// Seconds accumulated toward the next 0.3 s heartbeat.
    /// </summary>
    private float m_heatbeatTime;

    #endregion

    #region Test

    /// <summary>
    /// The FPS label stays hidden until F5 toggles it in CalcFPS.
    /// </summary>
    private bool mEnableFPS = false;
    private float lastInterval; // Last interval end time
    private int frames = 0; // Frames over current interval
    private float fps; // Current FPS

    /// <summary>
    /// Draws the last computed FPS value only while the display is enabled.
    /// </summary>
    void OnGUI()
    {
        if (mEnableFPS)
        {
            GUI.Label(new Rect(200, 40, 300, 90), fps.ToString());
        }
    }

    /// <summary>
    /// Counts frames and, once updateInterval has passed since the last reading, divides them by
    /// the elapsed real time. For example, 30 frames over 0.5 s gives 60. lastInterval starts at 0,
    /// so the first reading covers the time since startup.
    /// </summary>
    void CalcFPS()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow >= lastInterval + updateInterval)
        {
            fps = frames/ (timeNow - lastInterval) ;
            frames = 0;
            lastInterval = timeNow;
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            // Each F5 press flips the flag, so the label alternates between shown and hidden.
            mEnableFPS = mEnableFPS? false:true;
        }
    }
    #endregion
}

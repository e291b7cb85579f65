/*
 * Checks what the spectator screens show as match data arrives: each test builds protocol bodies
 * with Wire.Blank, so fixed-size arrays can be indexed, fills a few fields and sends them through
 * the shared Session. It then reads the resulting texts, scales and colours by scene path. Values
 * are paired so the expected text can be traced to the input, for example curhp 150 over fixHp 200
 * giving "150/200".
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5-13: watching the match.</summary>
[Collection("console")]
public class WatchTests
{
    /// <summary>
    /// Tests append an index such as [2] to this path to pick one robot row, using the same index
    /// they fill in the sync arrays.
    /// </summary>
    private const string Left = "MainUI/RobotsLeftFrame/RobotItem(Clone)";
    private readonly Session s;

    public WatchTests(Session session)
    {
        s = session;
    }

    [Fact]
    public void Status_bar_shows_countdown_scores_round_and_stage()
    {
        s.Progress(5);
        // A sync of 125 must show as 2:05, that is 2 minutes and 5 seconds.
        s.Send(ProtoDef.ServerSyncAck, Session.Sync(125));
        s.TeamJson("A", "B", 2, 1);
        const string bar = "MainUI/GameProgressWidget(Clone)/";
        Assert.Equal("2:05", Session.Text(bar + "meshpro_countDownTime"));
        Assert.Equal("2", Session.Text(bar + "meshpro_redScore"));
        Assert.Equal("1", Session.Text(bar + "meshpro_blueScore"));
        Assert.Equal("Round 2/3", Session.Text(bar + "meshpro_gameRounds"));
        Assert.Equal("In play", Session.Text(bar + "statusWidget/statusText"));
        // Progress 5 must read "In play" and progress 1 "Ready".
        s.Progress(1);
        Assert.Equal("Ready", Session.Text(bar + "statusWidget/statusText"));
    }

    [Fact]
    public void Team_panels_show_base_hp_damage_shield_coins_and_college()
    {
        // Blank sizes robotsBaseSyncData to its declared length, so index 9 exists; that entry's
        // fixHp and the matching curhp below must make the red panel read 4000/5000.
        ServerBaseSync baseSync = Wire.Blank<ServerBaseSync>();
        baseSync.robotsBaseSyncData[9].fixHp = 5000;
        s.Send(ProtoDef.ServerBaseSyncAck, baseSync);
        ServerSync sync = Session.Sync(100);
        sync.robotsSyncData[9].curhp = 4000;
        sync.teaminfo[0].TotalHurt = 300;
        sync.teaminfo[0].金币数量 = 400;
        s.Send(ProtoDef.ServerSyncAck, sync);
        // Only red gets a shield, so blue must fall back to "None".
        s.Send(ProtoDef.ShieldData, new SHIELDDATA { redHasShield = 1, redShield = 250 });
        // The team names come from TeamJson, giving "Alpha - RT" in the red college field.
        s.TeamJson("Alpha", "Beta", 0, 0);
        const string red = "MainUI/RedTeamInfoWidget(Clone)/";
        Assert.Equal("4000/5000", Session.Text(red + "BaseHPObj"));
        Assert.Equal("300", Session.Text(red + "TotalHurtObj"));
        Assert.Equal("Shield：250", Session.Text(red + "shield"));
        Assert.Equal("Coin:    400", Session.Text(red + "CoinText"));
        Assert.Equal("Alpha - RT", GameObject.Find(red + "collegeNameObj").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Shield：None", Session.Text("MainUI/BlueTeamInfoWidget(Clone)/shield"));
    }

    [Fact]
    public void Robot_rows_show_hp_level_connection_survival_and_killer()
    {
        ServerBaseSync baseSync = Wire.Blank<ServerBaseSync>();
        baseSync.robotsBaseSyncData[2].fixHp = 200;
        baseSync.robotsBaseSyncData[2].level = 2;
        s.Send(ProtoDef.ServerBaseSyncAck, baseSync);
        RobotStatusNotify status = Wire.Blank<RobotStatusNotify>();
        // Connection state is keyed by robotUserId 3 but must land on row [2], the same row filled
        // by index 2 of the sync data.
        status.robotUserId = 3;
        status.connState = 1;
        s.Send(ProtoDef.RobotStatusNotifiy, status);
        ServerSync sync = Session.Sync(100);
        sync.robotsSyncData[2].curhp = 150;
        // murderId 104 must read as "Killer:B4".
        sync.robotsSyncData[2].murderId = 104;
        sync.robotsSyncData[2].rssi = 42;
        s.Send(ProtoDef.ServerSyncAck, sync);
        string row = Left + "[2]/";
        Assert.Equal("150/200", Session.Text(row + "robot_hp"));
        Assert.Equal("Lv:2", Session.Text(row + "robot_level"));
        Assert.Equal("Online", Session.Text(row + "robot_connection_state"));
        Assert.Equal("Death", Session.Text(row + "robot_survival_state"));
        Assert.Equal("Killer:B4", Session.Text(row + "robot_muderer"));
        Assert.Equal("42", Session.Text(row + "robot_rssi"));
        Assert.Equal(1f, Player.Find(row + "robot_hp_slider").GetComponent<SpriteRenderer>().color.a);

        // TZ is set to Asia/Shanghai for the check-in and restored in finally. The cache is
        // cleared each time so TimeZoneInfo reads the variable again and the change doesn't reach
        // later tests.
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
        TimeZoneInfo.ClearCachedData();
        try
        {
            CheckInTimeStampNotifyData checkIn = Wire.Blank<CheckInTimeStampNotifyData>();
            // A check-in stamped with the current time must leave CheckInStatus empty.
            checkIn.time[2] = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            s.Send(ProtoDef.CheckInTimeStampNotify, checkIn);
            Assert.Equal("", Session.Text(row + "CheckInStatus"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void Hp_reasons_show_each_loss_and_light_the_cause_of_death()
    {
        ServerSync sync = Session.Sync(100);
        // Each loss is shown as its share of the total: bybullet 60 of 100 gives the ATK bar a
        // scale of 0.6, and bykill 40 gives item [6] a scale of 0.4.
        sync.robotsSyncData[3].rtsDmgData.all = 100;
        sync.robotsSyncData[3].rtsDmgData.bybullet = 60;
        sync.robotsSyncData[3].rtsDmgData.bykill = 40;
        s.Send(ProtoDef.ServerSyncAck, sync);
        string items = Left + "[3]/RobotChangeHPData/RobotChangeHPDataItem(Clone)";
        Assert.Equal("ATK", Session.Text(items + "[0]/label"));
        Assert.Equal(0.6f, Player.Find(items + "[0]/value_sprite").transform.localScale.x, 3);
        Assert.Equal(0.4f, Player.Find(items + "[6]/value_sprite").transform.localScale.x, 3);

        // Robot 4 is row [3]; its death with reason 10 must turn item [6] red and leave item [0]
        // white, and its resurgence must turn item [6] white again.
        s.Send(ProtoDef.RobotDeathNotify, new RobotDeathNotify { robotid_death = 4, robotid_killer = 103, deathReason = 10 });
        Assert.Equal(Color.red, Player.Find(items + "[6]/value_sprite").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, Player.Find(items + "[0]/value_sprite").GetComponent<SpriteRenderer>().color);
        s.Send(ProtoDef.RobotResurgenceNotify, new RobotResurgenceNotify { robotId = 4 });
        Assert.Equal(Color.white, Player.Find(items + "[6]/value_sprite").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Exceptions_show_module_errors_in_the_panel_and_capacitor_status()
    {
        RobotStatusNotify status = Wire.Blank<RobotStatusNotify>();
        // The robot is reported online first, so its power error of 1 shows in the panel as an R5
        // line reading 离线.
        status.robotUserId = 5;
        status.connState = 1;
        s.Send(ProtoDef.RobotStatusNotifiy, status);
        RobotModuleErrorInfo error = Wire.Blank<RobotModuleErrorInfo>();
        error.robotid = 5;
        error.error_code.power = 1;
        s.Send(ProtoDef.SyncRobotModuleErrorInfo, error);
        s.Do("click MainUI/ExceptionWidget(Clone)/openExceptionPanelBtn");
        string info = Session.Text("ExceptionPanel(Clone)/info");
        Assert.Contains("R5:", info);
        Assert.Contains("Power：</color>离线", info);
        s.Do("key Escape");
        Assert.Null(GameObject.Find("ExceptionPanel(Clone)"));

        ExceptionCapData cap = Wire.Blank<ExceptionCapData>();
        // Capacitor flags at index 2 and index 12 must read as R3 on the red state and B2 on the
        // blue one.
        cap.robotcapex[2] = 1;
        cap.robotcapex[12] = 1;
        s.Send(ProtoDef.CapException, cap);
        Assert.Equal("R3 ", Session.Text("MainUI/RedCapException(Clone)/state"));
        Assert.Equal("B2 ", Session.Text("MainUI/BlueCapException(Clone)/state"));
    }

    [Fact]
    public void Versions_show_the_server_version()
    {
        // Sent as raw bytes through the server, padded to 32, then ten frames are given for it to
        // arrive. The text must also switch GameMode to ICRA_MODE.
        s.Server.Send(ProtoDef.ServerVersionAck, Wire.Bytes("3.2.1 ICRA", 32));
        s.Frames(10);
        Assert.Equal("ServerVersion 3.2.1 ICRA", Session.Text("MainUI/Serverversion"));
        Assert.Equal(GameModeType.ICRA_MODE, DataManager.Instance.GameMode);
    }

    [Fact]
    public void Server_log_is_kept_counted_and_cleared_from_the_gm_console()
    {
        s.ClosePanels();
        LogManager.Instance.ClearLogs();
        ServerLogNotify log = Wire.Blank<ServerLogNotify>();
        // Blank already gave log.log its declared length, so the text is padded to exactly that
        // size.
        log.log = Wire.Bytes("robot 3 hit", log.log.Length);
        s.Send(ProtoDef.ServerLogNotify, log);
        Assert.Equal(1, LogManager.Instance.GetLogItemLen((int)LogType.Server));
        s.Gm("clearlogs");
        Assert.Equal(0, LogManager.Instance.GetLogItemLen((int)LogType.Server));
        // After clearlogs, one success log is added so logslen must report one line.
        LogManager.AddSucLog("one");
        s.Gm("logslen");
        Assert.Equal("当前有1行日志", Session.Text("MessageBox(Clone)/text_msg"));
        s.Do("click MessageBox(Clone)/btn_close");
    }

    [Fact]
    public void Server_messages_show_boxes_and_confirmed_orders_go_back()
    {
        s.ClosePanels();
        ServerUIMessage message = Wire.Blank<ServerUIMessage>();
        // len must be the GB2312 byte count, and msg is encoded with the same encoding, padded to
        // 256.
        byte[] text = Wire.Gb2312.GetBytes("请暂停比赛");
        message.len = text.Length;
        message.msg = Wire.Bytes("请暂停比赛", 256, Wire.Gb2312);
        s.Send(ProtoDef.MessageToServerUI, message);
        Assert.Equal("请暂停比赛", Session.Text("MessageBox(Clone)/text_msg"));
        s.Do("click MessageBox(Clone)/btn_close");

        ConfirmResendOrder order = Wire.Blank<ConfirmResendOrder>();
        order.msglen = 7;
        order.msg = Wire.Bytes("Revive?", 256);
        order.orderlen = 10;
        order.order = Wire.Bytes("-relive 3", 256);
        // orderlen ends at 9, the byte length of "-relive 3", which confirming must send back to
        // the server.
        order.orderlen = 9;
        s.Send(ProtoDef.ConfirmResendOrder, order);
        Assert.Equal("Revive?", Session.Text("ConfirmWidget(Clone)/messagePro"));
        s.Do("click ConfirmWidget(Clone)/btn_confirm");
        s.Arrives("-relive 3");

        // Kick reason 1 for robot 3 must produce exactly this box text.
        s.Send(ProtoDef.KickOffRobotNotify, new KickOffRobotNotify { robotID = 3, reason = 1 });
        Assert.Equal("机器人3号违规安装机动枪口，红牌罚下", Session.Text("MessageBox(Clone)/text_msg"));
        s.Do("click MessageBox(Clone)/btn_close");
    }
}

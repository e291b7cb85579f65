/*
 * Drives the environment-device widget both ways. The first test feeds device status messages
 * through the session's match server and reads the row labels, the error label and the message box
 * they produce. The second clicks device buttons, sometimes through a sub-panel, and waits for the
 * matching GM command text at the server. Both tests share one session, so panels are closed
 * before each test and between steps, and game progress and login status are put back after the
 * steps that change them.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 and 26: the field devices, watched and commanded.</summary>
[Collection("console")]
public class DeviceTests
{
    /// <summary>
    /// Path prefix of the device widget under MainUI; every row label and button below is looked up
    /// relative to it.
    /// </summary>
    private const string Env = "MainUI/EnvDevWidget(Clone)/";
    private readonly Session s;

    public DeviceTests(Session session)
    {
        s = session;
        // xUnit builds a new instance for every test, so this clears panels left open by whichever
        // test ran before.
        s.ClosePanels();
    }

    [Fact]
    public void Device_rows_show_their_state_errors_and_offline_warning()
    {
        s.Frames(2);
        // Before any device has reported online, the error label already carries the
        // offline-device warning.
        Assert.Contains("存在离线设备", Session.Text(Env + "errorLabel"));

        // Entry 0 of the silo array feeds the RedSilo row; only the fields set here differ from
        // the blank message.
        SiloDevStatusSyncData silo = Wire.Blank<SiloDevStatusSyncData>();
        silo.silotDevStatus[0].online = 1;
        silo.silotDevStatus[0].door_status = (byte)SiloState.OPENED;
        silo.silotDevStatus[0].floor_status = (byte)FloorState.PUT_BACK;
        // A non-zero error code adds the red silo's abnormal entry to the error label.
        silo.silotDevStatus[0].silo_error_code = 1;
        s.Send(ProtoDef.SiloSyncAck, silo);
        Assert.Equal("已打开", Session.Text(Env + "RedSilo/state"));
        Assert.Equal("推回", Session.Text(Env + "RedSilo/floorState"));
        Assert.Contains("[红方发射井:异常]", Session.Text(Env + "errorLabel"));

        BaseRobotDevStatusSyncData baseDev = Wire.Blank<BaseRobotDevStatusSyncData>();
        baseDev.baseRobotDevStatus[0].online = 1;
        // A motor status of 1 is shown as "1-离线", and after this message the red base's exception
        // flag at index 1 reads true.
        baseDev.baseRobotDevStatus[0].base_moto_one_online_status = 1;
        s.Send(ProtoDef.BaseRobotDevSyncAck, baseDev);
        Assert.Equal("1-离线", Session.Text(Env + "RedBaseDev/moto1Status1"));
        Assert.True(DataManager.Instance.hasBaseException[1]);

        // Rune 1 is connected first. Rune-0 messages, each followed by 10 frames, are then sent
        // until rune 2 reads disconnected or 8 seconds pass. Rune 1 must still be connected at the
        // end.
        s.Send(ProtoDef.RuneSync, new RuneSync { runeId = 1, connect = 1 });
        Stopwatch clock = Stopwatch.StartNew();
        while (DataManager.Instance.runeInfo[2].connect == 1 && clock.Elapsed.TotalSeconds < 8)
            s.Send(ProtoDef.RuneSync, new RuneSync { runeId = 0, connect = 1 });
        Assert.Equal((1, 0), (DataManager.Instance.runeInfo[1].connect, DataManager.Instance.runeInfo[2].connect));

        SupplySync supply = Wire.Blank<SupplySync>();
        supply.supplyId = 1;
        supply.connect = 1;
        supply.state = (int)SupplyState.RELEASING;
        supply.usableBullets = 120;
        supply.usedBullets = 30;
        supply.readyBox = 3;
        s.Send(ProtoDef.UpdateSupplyDataSync, supply);
        // Bullets show as usable/used, so 120 usable and 30 used give "120/30".
        Assert.Equal("120/30", Session.Text(Env + "RedSupply1/bullets"));
        Assert.Equal("释放中", Session.Text(Env + "RedSupply1/state"));

        MotoDoorDevStatusSyncData door = Wire.Blank<MotoDoorDevStatusSyncData>();
        // Entry 1 of the door array feeds the blue door row.
        door.silotDevStatus[1].online = 1;
        door.silotDevStatus[1].door_is_open = 1;
        s.Send(ProtoDef.MotoDoorSyncAck, door);
        Assert.Equal("关闭", Session.Text(Env + "BlueMotoDoor/mode"));

        s.Send(ProtoDef.SafetySync, new FlycatStatusSync { team_id = 1, online = 1, battery = 80 });
        Assert.Equal("80%", Session.Text(Env + "BlueFlycat/battery"));
        // Team 1 fills the blue flycat row; the red row, with no report, keeps "--".
        Assert.Equal("--", Session.Text(Env + "RedFlycat/battery"));
        // Robot id 111 selects the blue outpost; status code 2 shows the counter-clockwise text,
        // and the temperature prints as a whole number.
        s.Send(ProtoDef.OutpostDeviceNotify, new OutpostDeviceStatusSync { robot_id = 111, online = 1, status_code = 2, cur_temperature = 45 });
        Assert.Equal("逆时针旋转", Session.Text(Env + "BlueOutpost/rotationStatus"));
        Assert.Equal("45", Session.Text(Env + "BlueOutpost/Temperaturelabel"));
        ExchangeProState exchange = Wire.Blank<ExchangeProState>();
        // Robot id 2 selects the red exchange; 2 gold and 1 silver give a coin count of 700.
        exchange.robot_id = 2;
        exchange.is_online = 1;
        exchange.goldCount = 2;
        exchange.silverCount = 1;
        s.Send(ProtoDef.ExchangeProStateNotify, exchange);
        Assert.Equal("700", Session.Text(Env + "RedExchange/coinNum"));
        // The infrared entry for the red exchange is checked only after progress 3 has been sent.
        s.Progress(3);
        Assert.Contains("[红兑换站:1号红外 2号红外  红外被触发]", Session.Text(Env + "errorLabel"));
        AttackRuneStatusSyncData rune = Wire.Blank<AttackRuneStatusSyncData>();
        rune.attackRuneStatus[0].errorCode = 1;
        s.Send(ProtoDef.RuneSyncAck, rune);
        Assert.Equal("异常", Session.Text(Env + "RuneMananger1/errorCodeText"));

        // Progress 2 followed by a sync with 20 seconds left raises the field-prop offline message
        // box. The test then closes it and returns progress to 1 for later tests.
        s.Progress(2);
        s.Send(ProtoDef.ServerSyncAck, Session.Sync(20));
        Assert.Equal("场地道具离线，请及时处理", Session.Text("MessageBox(Clone)/text_msg"));
        s.ClosePanels();
        s.Progress(1);
    }

    [Fact]
    public void Device_buttons_send_their_commands_and_are_refused_while_not_logged_in()
    {
        (string click, string panelButton, string command)[] presses =
        {
            ("openRune", "RunePanel(Clone)/stop", "-rune 2 11"),
            ("openRune", "RunePanel(Clone)/RedRune/activableBtn", "-rune 1 7"),
            ("RuneSet/BtnSetID", null, "-runesetid"),
            ("RuneMananger2/BtnBigAvaliable", null, "-rune 2 5"),
            ("RuneWidget1/btnControl", "SubPannelRune(Clone)/BtnAvailable", "-rune 1 0 0 BigAttackRuneAvailableState"),
            ("openSupply", "SupplyInfoWidget(Clone)/red2/add100Btn", "-supplyfreed 2 60 100"),
            ("openSupply", "SupplyInfoWidget(Clone)/reloadAll", "-supplyreload 4 1"),
            ("RedMagazineSet/AddBullet200", null, "-magzine red 200"),
            ("BlueMagazine/btnControl", "SubPannelMagazine(Clone)/BtnAddBullets50", "-magzine blue 50"),
            ("RedBaseDev/OpenBaseDev", null, "-basedev 0 1"),
            ("BlueExchange/btnStop", null, "-exchangeproaction 2 7"),
            ("openExchange", "Exchange(Clone)/RedExchange/BtnSecondGear", "-exchangeproaction 13 102"),
            ("Gripper/openElevatorPanel", "GripperPanel(Clone)/btnopen3", "-drop 3"),
            ("Elevator/openElevatorPanel", "ElevatorPanel(Clone)/allDown", "-elevatormulti 0"),
            ("Elevator/openElevatorPanel", "ElevatorPanel(Clone)/btnArr2/down", "-elevatorsingle 2 1"),
            ("BlueAirport/planeOn", null, "-airport 25 1 1"),
            ("RedFlycat/BtnStop", null, "-flycat 0 3"),
            ("openAirport", "flycat2022(Clone)/BlueFlycat/BtnEdge", "-flycat 1 4"),
            ("RedOutpost/BtnStop", null, "-outpostdev 11 4"),
            ("OutpostOpen/BtnOpenSubPanel", "OutpostPanel(Clone)/BlueOutpost/BtnRotateFoward", "-outpostdev 111 1"),
            ("RedSilo/openSilo", null, "-silo 1 0"),
            ("BlueMotoDoor/CloseBtn", null, "-motodoor 2 1"),
        };
        // For each row, click the widget button, click the sub-panel button when one is given,
        // then wait up to 5 seconds for that exact GM text. Panels are closed so the next row
        // opens its own panel fresh.
        foreach (var (click, panelButton, command) in presses)
        {
            s.Do("click " + Env + click);
            if (panelButton != null) s.Do("click " + panelButton);
            s.Arrives(command);
            s.ClosePanels();
        }

        SupplySync supply = Wire.Blank<SupplySync>();
        supply.supplyId = 1;
        supply.connect = 1;
        supply.state = (int)SupplyState.RELEASING;
        // With supply 1 in the releasing state, the add-50 button sends nothing: 10 frames later
        // no such command has reached the server.
        s.Send(ProtoDef.UpdateSupplyDataSync, supply);
        s.Do("click " + Env + "openSupply", "click SupplyInfoWidget(Clone)/red1/add50Btn");
        s.Frames(10);
        Assert.DoesNotContain("-supplyfreed 1 60 50", s.Server.Commands());
        // Once the state changes, the same button on the still-open panel sends the request.
        supply.state = (int)SupplyState.RELEASID;
        s.Send(ProtoDef.UpdateSupplyDataSync, supply);
        s.Do("click SupplyInfoWidget(Clone)/red1/add50Btn");
        s.Arrives("-supplyfreed 1 60 50");
        s.ClosePanels();

        // Typing 77 into the custom field sends that count and reports it in a message box.
        s.Do("click " + Env + "RedMagazineSet/inputField", "type 77", "click " + Env + "RedMagazineSet/AddBulletCustom");
        s.Arrives("-magzine red 77");
        Assert.Equal("红队加弹77发", Session.Text("MessageBox(Clone)/text_msg"));
        s.ClosePanels();

        s.Do("click " + Env + "RuneSet/BtnRoundBack");
        s.Arrives("-runerotate 1");
        s.Frames(10);
        // Assert.Single with an expected value demands that the whole command log hold
        // "-runerotate 1" exactly once, so the button must not resend it in the 10 frames after it
        // arrives.
        Assert.Single(s.Server.Commands(), "-runerotate 1");

        // Login status is set directly to disconnected. Each of three buttons must then show the
        // not-connected message, and the command count must stay where it was.
        DataManager.Instance.LoginStatus = DataManager.LOGIN_STATUS_DISCONNECTED;
        try
        {
            int before = s.Server.Commands().Count;
            s.Do("click " + Env + "RuneSet/BtnSelfCheck");
            Assert.Equal("未连接服务器", Session.Text("MessageBox(Clone)/text_msg"));
            s.ClosePanels();
            s.Do("click " + Env + "openSupply", "click SupplyInfoWidget(Clone)/restartAll");
            Assert.Equal("未连接服务器", Session.Text("MessageBox(Clone)/text_msg"));
            s.ClosePanels();
            s.Do("click " + Env + "Gripper/openElevatorPanel", "click GripperPanel(Clone)/allUp");
            Assert.Equal("未连接服务器", Session.Text("MessageBox(Clone)/text_msg"));
            s.ClosePanels();
            s.Frames(10);
            Assert.Equal(before, s.Server.Commands().Count);
        }
        finally
        {
            // Restored in finally because every later test runs on this same logged-in session.
            DataManager.Instance.LoginStatus = DataManager.LOGIN_STATUS_LOGINED;
        }
    }
}

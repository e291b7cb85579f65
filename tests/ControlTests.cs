/*
 * Drives the match-control UI through the Session that xUnit passes to the constructor: each test
 * clicks objects by hierarchy path, then checks the labels the UI shows and the command strings
 * the server records. xUnit makes a new instance for every test, so the constructor's ClosePanels
 * runs before each one, and the "console" collection keeps these tests from running in parallel
 * with each other. Most command checks count matching entries in Server.Commands() before and
 * after a click, so a test can prove that a command was held back as well as that it went out.
 * Paths ending in (Clone) name copies built from prefab views.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 14-23: controlling the match.</summary>
[Collection("console")]
public class ControlTests
{
    /// <summary>
    /// This is the prefix of every control-widget path; tests append a child name such as
    /// btn_Middle.
    /// </summary>
    private const string Control = "MainUI/GameControlWidget(Clone)/";
    private readonly Session s;

    public ControlTests(Session session)
    {
        s = session;
        // Dialogs or panels left open by an earlier test would otherwise sit over the buttons this
        // test clicks.
        s.ClosePanels();
    }

    [Fact]
    public void Centre_button_starts_pauses_resumes_and_resets_by_stage()
    {
        // The label follows the stage: START at 1, PAUSE at 2, RESUME after Progress(2, true),
        // DISABLE at 4 and RESET at 6, and each live click sends its command (-pre, -pause,
        // -resume, -free).
        s.Progress(1);
        Assert.Equal("START", Session.Text(Control + "text_MiddlePro"));
        s.Do("click " + Control + "btn_Middle");
        s.Arrives("-pre");
        s.Progress(2);
        Assert.Equal("PAUSE", Session.Text(Control + "text_MiddlePro"));
        s.Do("click " + Control + "btn_Middle");
        s.Arrives("-pause");
        // With the second argument set, stage 2 shows RESUME rather than PAUSE.
        s.Progress(2, true);
        Assert.Equal("RESUME", Session.Text(Control + "text_MiddlePro"));
        s.ClosePanels();
        s.Do("click " + Control + "btn_Middle");
        s.Arrives("-resume");
        s.Progress(4);
        Assert.Equal("DISABLE", Session.Text(Control + "text_MiddlePro"));
        // At stage 4 the button reads DISABLE, so the -pause count taken here must be unchanged
        // ten frames after the click.
        int pauses = s.Server.Commands().Count(c => c == "-pause");
        s.Do("click " + Control + "btn_Middle");
        s.Frames(10);
        Assert.Equal(pauses, s.Server.Commands().Count(c => c == "-pause"));
        s.Progress(6);
        Assert.Equal("RESET", Session.Text(Control + "text_MiddlePro"));
        s.Do("click " + Control + "btn_Middle");
        s.Arrives("-free");
    }

    [Fact]
    public void Match_commands_go_out_after_their_confirm_dialog()
    {
        // For each pair, the button alone must send nothing; the command goes out only after
        // btn_confirm, and Until waits for the count to rise past its earlier value.
        s.Progress(1);
        (string button, string command)[] buttons =
        {
            ("btn_skipStart", "-start"), ("btn_resetGame", "-free"), ("btn_reviveAllRobot", "-reliveall -1"),
            ("btn_killAllRobot", "-killall -1"), ("btn_killAllRedRobot", "-killall 0"), ("btn_killAllBlueRobot", "-killall 1"),
            ("btn_openWebLog", "-kickall -1"), ("btn_tieOrUnusualEnd", "-win 2"), ("btn_selfcheck", "-check"),
        };
        foreach (var (button, command) in buttons)
        {
            int before = s.Server.Commands().Count(c => c == command);
            s.Do("click " + Control + button);
            Assert.Equal(before, s.Server.Commands().Count(c => c == command));
            s.Do("click ConfirmWidget(Clone)/btn_confirm");
            s.Until(() => s.Server.Commands().Count(c => c == command) > before);
        }
        // Cancelling must close the dialog; btn_cansel is the object's name as it stands.
        s.Do("click " + Control + "btn_killAllRobot", "click ConfirmWidget(Clone)/btn_cansel");
        Assert.Null(GameObject.Find("ConfirmWidget(Clone)"));
    }

    [Fact]
    public void Game_menu_sends_results_resets_and_stage_changes()
    {
        s.Progress(5);
        s.ClosePanels();
        s.Do("click MainUI/GameProgressWidget(Clone)/btn_OpenMenu");
        Assert.Equal("In play", Session.Text("GameMenuWidget(Clone)/btn_combobox/text"));
        // A red loss is sent as -win 1 and a blue loss as -win 0.
        s.Do("click GameMenuWidget(Clone)/btn_failtoRed", "click ConfirmWidget(Clone)/btn_confirm");
        s.Arrives("-win 1");
        s.Do("click GameMenuWidget(Clone)/btn_failtoBlue", "click ConfirmWidget(Clone)/btn_confirm");
        s.Arrives("-win 0");
        s.Do("click GameMenuWidget(Clone)/btn_resetRobots", "click ConfirmWidget(Clone)/btn_confirm");
        s.Arrives("-resetall");

        // The first click opens the list, and the click on mainbox must then leave no sixth item,
        // ComboboxItem(Clone)[5].
        s.Do("click GameMenuWidget(Clone)/btn_combobox");
        s.Frames(20);
        s.Do("click GameMenuWidget(Clone)/combobox/mainbox");
        s.Frames(20);
        Assert.Null(Player.Find("GameMenuWidget(Clone)/combobox/ComboboxItem(Clone)[5]"));
        s.Do("click GameMenuWidget(Clone)/btn_combobox");
        s.Frames(20);
        // Once the list is closed, no items remain, and the menu's own btn_resetGame is still
        // there.
        Assert.Null(Player.Find("GameMenuWidget(Clone)/combobox/ComboboxItem(Clone)"));
        Assert.NotNull(GameObject.Find("GameMenuWidget(Clone)/btn_resetGame"));
        s.Do("click GameMenuWidget(Clone)/btn_combobox");
        s.Frames(20);
        // Item [4] reads Validate; choosing it sends -validate and closes the whole game menu.
        Assert.Equal("Validate", Session.Text("GameMenuWidget(Clone)/combobox/ComboboxItem(Clone)[4]/text"));
        s.Do("click GameMenuWidget(Clone)/combobox/ComboboxItem(Clone)[4]");
        s.Arrives("-validate");
        Assert.Null(GameObject.Find("GameMenuWidget(Clone)"));
    }

    [Fact]
    public void Warnings_level_one_at_once_levels_two_and_three_by_robot()
    {
        // Level-1 warnings go out at once with robot 0, as in "-warning red 1 0".
        s.Progress(5);
        s.Joined(3);
        s.Do("click " + Control + "btn_redLevel1");
        s.Arrives("-warning red 1 0");
        s.Do("click " + Control + "btn_bluelevel1");
        s.Arrives("-warning blue 1 0");

        // Levels 2 and 3 first open the warning panel, and the robot picked there becomes the last
        // argument, so btn_robot3 gives "-warning red 2 3".
        s.Do("click " + Control + "btn_redlevel2");
        Assert.Equal("Lv2 WARN", Session.Text("MainUI/WarningPanelWidget(Clone)/txt_label"));
        s.Do("click MainUI/WarningPanelWidget(Clone)/btn_robot3");
        s.Arrives("-warning red 2 3");
        s.Do("click " + Control + "btn_redLevel3", "click MainUI/WarningPanelWidget(Clone)/btn_robot3");
        s.Arrives("-warning red 3 3");

        // teaminfo[0] feeds the red level-2 counter, so a Warning2Count of 1 shows as "(1)".
        ServerSync sync = Session.Sync(100);
        sync.teaminfo[0].Warning2Count = 1;
        s.Send(ProtoDef.ServerSyncAck, sync);
        Assert.Equal("(1)", Session.Text(Control + "text_redWarningLevel2"));

        // Before the match starts, a level-1 warning is refused with a message box instead of a
        // command.
        s.Progress(1);
        s.ClosePanels();
        s.Do("click " + Control + "btn_redLevel1");
        Assert.Equal("Not started, Lv1 WARN to B invalid", Session.Text("MessageBox(Clone)/text_msg"));
    }

    [Fact]
    public void Pause_timer_shows_while_paused_and_its_button_resumes()
    {
        s.Progress(5, true);
        s.Frames(40);
        // Only the "00:0" prefix is checked, because the seconds shown depend on how long the
        // frames took.
        Assert.StartsWith("00:0", Session.Text("MainUI/TimingWidget(Clone)/time"));
        int before = s.Server.Commands().Count(c => c == "-resume");
        s.Do("click MainUI/TimingWidget(Clone)/btn");
        s.Until(() => s.Server.Commands().Count(c => c == "-resume") > before);
        Assert.Null(GameObject.Find("MainUI/TimingWidget(Clone)"));
        // The session is shared, so it is left at stage 5 without the second argument.
        s.Progress(5);
    }

    [Fact]
    public void Self_check_guard_asks_to_pause_on_exceptions_and_continues()
    {
        // Setting hasRobotException directly, then waiting three frames, is enough for the guard
        // widget to appear.
        s.Progress(3);
        DataManager.Instance.hasRobotException = true;
        s.Frames(3);
        const string guard = "MainUI/SelfcheckExceptionWidget(Clone)/m_exWidget/";
        Assert.Equal("自检异常，是否暂停", Session.Text(guard + "ErrorTip"));
        int pauses = s.Server.Commands().Count(c => c == "-pause");
        // The ignore button sends -pause, after which btnContinue's label changes to its continue
        // text.
        s.Do("click " + guard + "btnIgonore");
        s.Until(() => s.Server.Commands().Count(c => c == "-pause") > pauses);
        Assert.Equal("继续,已解除异常", Session.Text(guard + "btnContinue/bt1"));
        int resumes = s.Server.Commands().Count(c => c == "-resume");
        s.Do("click " + guard + "btnContinue");
        s.Until(() => s.Server.Commands().Count(c => c == "-resume") > resumes);
        // After -resume, two frames pass before the label returns to its ignore text; a further
        // click then removes m_exWidget.
        s.Frames(2);
        Assert.Equal("忽略", Session.Text(guard + "btnContinue/bt1"));
        s.Do("click " + guard + "btnContinue");
        Assert.Null(GameObject.Find("MainUI/SelfcheckExceptionWidget(Clone)/m_exWidget"));
        s.Progress(1);
    }

    [Fact]
    public void Game_mode_button_shows_the_mode_and_its_panel_sends_it()
    {
        s.Progress(1);
        // A GameModeAck carrying CUSTOMA is shown as "Custom A"; the student and standard buttons
        // send modes 4 and 1.
        s.Send(ProtoDef.GameModeAck, new GameModeSync { GameMode = SystemValue.CUSTOMA });
        Assert.Equal("Custom A", Session.Text("MainUI/GameModeBtn(Clone)/text"));
        s.Do("click MainUI/GameModeBtn(Clone)/btn_Mode");
        s.Do("click GameModeWidget(Clone)/btn_student");
        s.Arrives("-mode 4");
        s.Do("click GameModeWidget(Clone)/btn_standard");
        s.Arrives("-mode 1");
    }

    [Fact]
    public void Win_condition_panel_sends_the_win_mode()
    {
        // The win-mode panel is opened from GameSetBtn, and its two buttons send win modes 2 and
        // 3.
        s.Do("click MainUI/GameSetBtn(Clone)/btn_Set", "click GameSetPanel(Clone)/btn_AllRobotBlood");
        s.Arrives("-winmode 2");
        s.Do("click GameSetPanel(Clone)/btn_RobotAliveNumber");
        s.Arrives("-winmode 3");
    }

    [Fact]
    public void Recovery_cards_send_off_and_coins()
    {
        // Disabling the blue card sends team 1 with value 0.
        s.Do("click MainUI/BlueSapperRecover(Clone)/CardDisable");
        s.Arrives("-enablesappercard 1 0");
        // bluecard = 0 in a status message makes the blue card show its disabled text.
        s.Send(ProtoDef.RecoverCardStatus, new RecoverCardStatus { redcard = 1, bluecard = 0 });
        Assert.Equal("停用", Session.Text("MainUI/BlueSapperRecover(Clone)/state"));

        s.Progress(5);
        s.Joined(8);
        // Robot 8 must have joined first; the kill goes out only after the confirm.
        s.Do("click MainUI/SentOf(Clone)/SentOfR8", "click ConfirmWidget(Clone)/btn_confirm");
        s.Arrives("-kill 8");

        // The coin buttons send team 0 for red and 1 for blue, with the amount in the button's
        // name.
        s.Do("click AddCoin/BtnRedAdd50");
        s.Arrives("-addmoney 0 50");
        s.Do("click AddCoin/BtnBlueAdd500");
        s.Arrives("-addmoney 1 500");
    }

    [Fact]
    public void Judge_messages_follow_the_held_digit_and_go_to_a_robot_or_team()
    {
        s.Joined(2);
        // Holding Alpha1 picks a judge message, and clicking the first robot item sends it to
        // client 2, the robot that joined.
        s.Do("down Alpha1");
        Assert.Equal("请离开场地", Session.Text("MainUI/JudgeWidget(Clone)/judgeText"));
        s.Do("click MainUI/RobotsLeftFrame/RobotItem(Clone)[1]/btn_item");
        s.Arrives("-sendmsgtoclient 2 请离开场地");
        // Switching to Alpha0 picks a second message, and the blue team's info button sends it
        // with team 2; releasing the key closes JudgeWidget.
        s.Do("up Alpha1", "down Alpha0");
        s.Do("click MainUI/BlueTeamInfoWidget(Clone)/infoBtn");
        s.Arrives("-sendmsgtoteam 2 请注意安全");
        s.Do("up Alpha0");
        Assert.Null(GameObject.Find("MainUI/JudgeWidget(Clone)"));
    }
}

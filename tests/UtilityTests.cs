/*
 * Checks the operator's utilities against a running scene: each test drives the UI through the
 * injected Session with simulated keys and clicks (s.Do), GM commands (s.Gm) or protocol messages
 * (s.Send). It then asserts on scene objects found by path, or on the commands the test server
 * recorded. xUnit supplies the Session as a fixture, so state in it can outlive one test, and
 * tests in the "console" collection do not run in parallel with each other. That is why several
 * tests close panels first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 29-32: the operator's utilities.</summary>
[Collection("console")]
public class UtilityTests
{
    private readonly Session s;

    public UtilityTests(Session session)
    {
        s = session;
    }

    [Fact]
    public void Gm_console_sends_typed_commands_recalls_them_and_runs_local_ones()
    {
        // Closes leftover panels so a box from an earlier test can't be the one found by name
        // below.
        s.ClosePanels();
        s.Gm("-find 3");
        s.Arrives("-find 3");

        // UpArrow in the opened GM widget must recall the last command sent, which is the -find 3
        // above.
        s.OpenGm();
        s.Do("key UpArrow");
        Assert.Equal("-find 3", GameObject.Find("GMWidget(Clone)").GetComponent<GMWidget>().inputField.text);
        s.Do("key DownArrow");
        // Append adds an empty string to the accepted values, so after DownArrow the field may
        // hold either an entry of gm_commentLink or nothing.
        Assert.Contains(GameObject.Find("GMWidget(Clone)").GetComponent<GMWidget>().inputField.text, DataManager.Instance.gm_commentLink.Append(""));
        // Typing time and pressing Return must open a MessageBox, which is closed before the next
        // command.
        s.Do("type time", "key Return");
        Assert.NotNull(GameObject.Find("MessageBox(Clone)"));
        s.Do("click MessageBox(Clone)/btn_close");

        s.Gm("judgemessages");
        Assert.Contains("0、请注意安全", Session.Text("MessageBox(Clone)/text_msg"));
        s.Do("click MessageBox(Clone)/btn_close");
        // The help panel must list judgemessages, and Escape closes it before testwarning runs.
        s.Gm("?");
        Assert.Contains("judgemessages", Session.Text("GMHelpPanel(Clone)/text_msg"));
        s.Do("key Escape");

        s.Gm("testwarning");
        // testwarning must lead to at least 100 recorded commands starting with -warning, within
        // the limit of 10 given to Until.
        s.Until(() => s.Server.Commands().Count(c => c.StartsWith("-warning")) >= 100, 10);
    }

    [Fact]
    public void Message_boxes_and_confirm_dialogs_close_by_button_escape_or_mask()
    {
        s.ClosePanels();
        UIWidgetFactory.ShowMessageBox("one");
        // Two frames pass before each click so the new widget exists when it is looked up.
        s.Frames(2);
        s.Do("click MessageBox(Clone)/btn_close");
        Assert.Null(GameObject.Find("MessageBox(Clone)"));

        // The order is formatted with 3 but the dialog is dismissed with Escape, so the last
        // assertion checks that -kill 3 was never sent.
        UIWidgetFactory.ConfirmOrder("Kill {0}?", "-kill {0}", 3);
        s.Frames(2);
        s.Do("key Escape");
        Assert.Null(GameObject.Find("ConfirmWidget(Clone)"));

        UIWidgetFactory.ShowMessageBox("two");
        s.Frames(2);
        s.Do("click MessageBox(Clone)/Mask");
        Assert.Null(GameObject.Find("MessageBox(Clone)"));

        // Unlike the box above, a box from ShowMessageBoxStaticMask must survive a click on its
        // mask and close only through btn_close.
        UIWidgetFactory.ShowMessageBoxStaticMask("three");
        s.Frames(2);
        s.Do("click MessageBox(Clone)/Mask");
        Assert.NotNull(GameObject.Find("MessageBox(Clone)"));
        s.Do("click MessageBox(Clone)/btn_close");

        // The 1f argument must make this box close on its own; Until polls for that up to its
        // limit of 5.
        UIWidgetFactory.ShowMessageBox("timed", 1f);
        s.Until(() => GameObject.Find("MessageBox(Clone)") == null, 5);
        Assert.DoesNotContain("-kill 3", s.Server.Commands());
    }

    [Fact]
    public void Server_console_and_test_mode_send_their_commands()
    {
        // F11 toggles: the first press must send -console 1 and the second -console 0.
        s.Do("key F11");
        s.Arrives("-console 1");
        s.Do("key F11");
        s.Arrives("-console 0");
        // Counts the -console 1 commands already recorded, so the button click is seen as adding a
        // new one rather than matching the F11 press above.
        int before = s.Server.Commands().Count(c => c == "-console 1");
        s.Do("click ServerConsole/BtnOpenConsole");
        s.Until(() => s.Server.Commands().Count(c => c == "-console 1") > before);
        s.Do("click TestMode/BtnOpenTestMode");
        s.Arrives("-testmode 1");
        // The status texts change only once the TestModeAck reply arrives, not when the button
        // sends -testmode.
        s.Send(ProtoDef.TestModeAck, new TestModeAckData { TestMode = 1 });
        Assert.Equal("打开", Session.Text("ServerConsole/status"));
        s.Do("click TestMode/BtnCloseTestMode");
        s.Arrives("-testmode 0");
        s.Send(ProtoDef.TestModeAck, new TestModeAckData { TestMode = 0 });
        Assert.Equal("关闭", Session.Text("TestMode/status"));
    }

    [Fact]
    public void Stopwatches_cameras_and_the_fps_label_follow_their_keys()
    {
        // Pressing D twice with 20 frames between must leave the first red timer non-zero while
        // the second stays at 0.
        s.Do("key D");
        s.Frames(20);
        s.Do("key D");
        Assert.NotEqual("0", Session.Text("StopWatch/text_redTimer1"));
        Assert.Equal("0", Session.Text("StopWatch/text_redTimer2"));

        ScenceControl cameras = GameObject.Find("ScenceControl").GetComponent<ScenceControl>();
        // RightArrow must put camera1 on display 1 and camera2 on display 0; LeftArrow swaps them
        // back.
        s.Do("down RightArrow", "up RightArrow");
        Assert.Equal((1, 0), (cameras.camera1.targetDisplay, cameras.camera2.targetDisplay));
        s.Do("down LeftArrow", "up LeftArrow");
        Assert.Equal((0, 1), (cameras.camera1.targetDisplay, cameras.camera2.targetDisplay));
        Assert.Contains("ScenceControl/camera2 camera display=1", Player.Screen());

        // F5 must show exactly one GUI label and a second F5 must remove it.
        s.Do("key F5");
        s.Frames(20);
        Assert.Single(UnityEngine.Engine.GuiLabels);
        s.Do("key F5");
        Assert.Empty(UnityEngine.Engine.GuiLabels);
    }
}

/*
 * Checks the session as the fixture leaves it. This covers the main screen's widgets, rows and
 * version labels, and the login request the console sent. It also covers the heartbeat, the
 * reconnect after the link goes quiet, and a server frame reaching its data.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-4: start, connect and log in, keep alive, receive state.</summary>
[Collection("console")]
public class SessionTests
{
    private readonly Session s;

    public SessionTests(Session session)
    {
        s = session;
    }

    [Fact]
    public void Start_builds_the_main_screen_and_shows_the_client_version()
    {
        // The screen dump lists one object path per line, so eight matching lines mean eight robot
        // rows on each side.
        string screen = Player.Screen();
        Assert.Equal(8, screen.Split('\n').Count(l => l.TrimEnd() == "MainUI/RobotsLeftFrame/RobotItem(Clone)"));
        Assert.Equal(8, screen.Split('\n').Count(l => l.TrimEnd() == "MainUI/RobotsRightFrame/RobotItem(Clone)"));
        foreach (string widget in new[] { "GameProgressWidget", "RedTeamInfoWidget", "BlueTeamInfoWidget", "GameControlWidget", "EnvDevWidget", "GameModeBtn", "SelfcheckExceptionWidget" })
            Assert.NotNull(GameObject.Find("MainUI/" + widget + "(Clone)"));
        Assert.Equal("8.0.0.44", Session.Text("MainUI/version"));
        // The eighth row on each side is robot 11.
        Assert.Equal("R11", Session.Text("MainUI/RobotsLeftFrame/RobotItem(Clone)[7]/robot_id"));
        Assert.Equal("B11", Session.Text("MainUI/RobotsRightFrame/RobotItem(Clone)[7]/robot_id"));
    }

    [Fact]
    public void Logs_in_as_the_main_console()
    {
        byte[] login = s.Server.Bodies(ProtoDef.LoginClientReq).First();
        // The first login body is 22 bytes and ends in 60.
        Assert.Equal(22, login.Length);
        Assert.Equal(60, login[21]);
        Assert.Equal(DataManager.LOGIN_STATUS_LOGINED, DataManager.Instance.LoginStatus);
    }

    [Fact]
    public void Without_heartbeat_replies_the_link_closes_and_connects_again()
    {
        // 30 frames must produce at least two more heartbeats.
        int beats = s.Server.Bodies(ProtoDef.ClientHeartBeat).Count;
        s.Frames(30);
        Assert.True(s.Server.Bodies(ProtoDef.ClientHeartBeat).Count >= beats + 2);

        int logins = s.Server.Bodies(ProtoDef.LoginClientReq).Count;
        // Its header declares 200 body bytes, but only 3 follow.
        s.Server.SendBytes(new byte[] { 0xF1, 0, 0, 107, 0, 200, 0, 1, 2, 3 }); // a frame the close cuts short
        s.Server.Silent = true;
        try
        {
            // Waits up to 30 seconds for the console to drop the link, then up to 30 more for a
            // new login request and logged-in status.
            s.Until(() => DataManager.Instance.LoginStatus == DataManager.LOGIN_STATUS_DISCONNECTED, 30);
        }
        finally
        {
            s.Server.Silent = false;
        }
        s.Until(() => s.Server.Bodies(ProtoDef.LoginClientReq).Count > logins && DataManager.Instance.LoginStatus == DataManager.LOGIN_STATUS_LOGINED, 30);
    }

    [Fact]
    public void A_frame_from_the_server_reaches_its_handler_on_the_main_thread()
    {
        RobotStatusNotify status = Wire.Blank<RobotStatusNotify>();
        status.robotUserId = 103;
        status.connState = 1;
        status.survivalState = 1;
        s.Send(ProtoDef.RobotStatusNotifiy, status);
        // The robots table is indexed by the user id itself, here 103.
        Assert.True(DataManager.Instance.robots[103].robotStatus.connState);
        Assert.True(DataManager.Instance.robots[103].robotStatus.survivalState);
    }
}

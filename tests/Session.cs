// The console as the player starts it, logged in to the match server stand-in: one session for
// the whole run, as the program itself keeps one.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("console")]
public class ConsoleCollection : ICollectionFixture<Session> { }

public class Session : IDisposable
{
    public readonly MatchServer Server = new MatchServer(DataManager.LOGIN_PORT, TextWriter.Null);
    /// <summary>A copy of src/'s Resources and StreamingAssets, so that what the console writes stays out of the tree.</summary>
    public static readonly string DataPath = Copy(Player.FindDataPath());
    public readonly Player Player = new Player(DataPath, TextWriter.Null);

    private static string Copy(string src)
    {
        string data = Path.Combine(Path.GetTempPath(), "serverui-" + Guid.NewGuid().ToString("N"));
        foreach (string dir in new[] { "Resources", "StreamingAssets" })
            foreach (string file in Directory.GetFiles(Path.Combine(src, dir), "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(data, Path.GetRelativePath(src, file));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
        return data;
    }

    public Session()
    {
        Frames(2);
        Player.Execute("click LoginScene/btnLogin");
        Until(() => DataManager.Instance.LoginStatus == DataManager.LOGIN_STATUS_LOGINED, 15);
    }

    /// <summary>Runs frames until the condition holds; fails after that many seconds.</summary>
    public void Until(Func<bool> condition, float seconds = 5, string what = "timed out")
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, what);
            Player.Frame();
            Thread.Sleep(10);
        }
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Player.Frame();
            Thread.Sleep(5);
        }
    }

    /// <summary>Sends a frame from the server and lets the console handle it.</summary>
    public void Send(int id, object body)
    {
        Server.Send(id, ProtoManager.StructToBytes(body));
        Frames(10);
    }

    /// <summary>Waits for a GM command with that text at the server.</summary>
    public void Arrives(string command)
    {
        Until(() => Server.Commands().Contains(command), 5, "no GM " + command);
    }

    public void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Assert.True(Player.Execute(c), c);
            Frames(3);
        }
    }

    /// <summary>Return opens the GM console; the text typed into it and Return send it.</summary>
    public void Gm(string text)
    {
        OpenGm();
        Do("type " + text, "key Return");
        Until(() => MainUI.Instance.m_gmWidget == null && GameObject.Find("GMWidget(Clone)") == null);
    }

    public void OpenGm()
    {
        Do("key Return");
        Until(() => GameObject.Find("GMWidget(Clone)") != null && !GameObject.Find("GMWidget(Clone)").GetComponent<GMWidget>().isPlayingAnimation);
    }

    public void TeamJson(string red, string blue, int redScore, int blueScore)
    {
        string json = "{\"game_id\":\"7\",\"division\":\"Local\",\"red_team\":{\"college_name\":\"" + red + "\",\"name\":\"RT\"},"
            + "\"blue_team\":{\"college_name\":\"" + blue + "\",\"name\":\"BT\"},\"red_score\":\"" + redScore + "\",\"blue_score\":\"" + blueScore
            + "\",\"round\":\"2\",\"total_round\":\"3\"}";
        string base64 = Convert.ToBase64String(Wire.Gb2312.GetBytes(json));
        S1ProtoTeamInfoNotify team = Wire.Blank<S1ProtoTeamInfoNotify>();
        team.dataLen = base64.Length;
        team.data = Wire.Bytes(base64, 2000, Wire.Gb2312);
        Send(ProtoDef.TeamNameAndLogoAck, team);
    }

    public void Progress(int progress, bool paused = false)
    {
        Send(ProtoDef.CurGameProgressAck, new CurrentProgress { curProgress = progress, isPaused = (byte)(paused ? 1 : 0) });
    }

    public static ServerSync Sync(float leftTime)
    {
        ServerSync sync = Wire.Blank<ServerSync>();
        sync.leftTime = leftTime;
        return sync;
    }

    /// <summary>The robot is connected, has joined and is alive.</summary>
    public void Joined(int robot)
    {
        RobotStatusNotify status = Wire.Blank<RobotStatusNotify>();
        status.robotUserId = robot;
        status.connState = 1;
        status.joinState = 1;
        status.survivalState = 1;
        Send(ProtoDef.RobotStatusNotifiy, status);
    }

    /// <summary>Closes every panel left open.</summary>
    public void ClosePanels()
    {
        for (int i = 0; i < 20; i++) PannelManager.DestroyPannel();
        Frames(1);
    }

    public static string Text(string path)
    {
        GameObject go = Player.Find(path);
        Assert.True(go != null, "no " + path);
        return go.GetComponent<TMPro.TMP_Text>().text;
    }

    public void Dispose()
    {
        Server.Stop();
        Directory.Delete(DataPath, true);
    }
}

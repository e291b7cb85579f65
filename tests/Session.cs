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
    public readonly Player Player = new Player(Player.FindDataPath(), TextWriter.Null);

    public Session()
    {
        Frames(2);
        Player.Execute("click LoginScene/btnLogin");
        Until(() => DataManager.Instance.LoginStatus == DataManager.LOGIN_STATUS_LOGINED, 15);
    }

    /// <summary>Runs frames until the condition holds; fails after that many seconds.</summary>
    public void Until(Func<bool> condition, float seconds = 5)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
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
        Until(() => Server.Commands().Contains(command));
    }

    public void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Assert.True(Player.Execute(c), c);
            Frames(3);
        }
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
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

[Collection("console")]
public class NetworkTests
{
    private readonly Session s;

    public NetworkTests(Session session)
    {
        s = session;
    }

    [Fact]
    public void Heartbeat_goes_to_NetThread_as_a_header_and_body()
    {
        List<byte[]> sent = new List<byte[]>();
        ThreadPool.NetLoop.RegisterMessage(EventDef.SendProto, new Action<SendProtoEvent>(ev => { lock (sent) sent.Add(ev.package); }));
        MainUI.Instance.SendHeatBeat();
        s.Until(() => { lock (sent) return sent.Any(p => p[3] == 119); });
        lock (sent) Assert.Equal(new byte[] { 0xF1, 0, 60, 119, 0, 1, 0, 60 }, sent.First(p => p[3] == 119));
    }

    [Fact]
    public void A_posted_frame_reaches_its_handler_on_the_main_thread()
    {
        RecvProtoEvent ev = new RecvProtoEvent(ProtoDef.ServerVersionAck);
        ev.proto = new ServerVersion { version = Encoding.UTF8.GetBytes("2.1.0".PadRight(32, '\0')) };
        ThreadPool.MainLoop.PostMessage(ev);
        s.Frames(2);
        Assert.Equal("ServerVersion 2.1.0", Session.Text("MainUI/Serverversion"));
    }

    [Fact]
    public void LogManager_counts_by_type_and_clears()
    {
        LogManager.Instance.ClearLogs();
        LogManager.AddInfoLog("server says", LogType.Server);
        LogManager.AddWarningLog(LogType.Judge, "to {0}", "red");
        LogManager.AddSucLog("sent");
        Assert.Equal(1, LogManager.Instance.GetLogItemLen((int)LogType.Server));
        Assert.Equal(1, LogManager.Instance.GetLogItemLen((int)LogType.System));
        LogManager.Instance.ClearLogs();
        Assert.Equal(0, LogManager.Instance.GetLogItemLen((int)LogType.Server));
    }
}

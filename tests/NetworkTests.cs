/*
 * Checks that MainUI's heartbeat reaches the network loop as one package, a seven-byte header
 * followed by a one-byte body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        // The handler runs on another thread, so the list is locked on every write and read.
        ThreadPool.NetLoop.RegisterMessage(EventDef.SendProto, new Action<SendProtoEvent>(ev => { lock (sent) sent.Add(ev.package); }));
        MainUI.Instance.SendHeatBeat();
        s.Until(() => { lock (sent) return sent.Any(p => p[3] == 119); });
        lock (sent) Assert.Equal(new byte[] { 0xF1, 0, 60, 119, 0, 1, 0, 60 }, sent.First(p => p[3] == 119));
    }
}

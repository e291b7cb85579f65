// A plain stand-in for the match server, so that the console can run: not the match server. It
// listens on 127.0.0.1, answers login 101 with 102 {result 0} and heartbeat 119 with 120 {1},
// prints each frame it receives (a GM command 103 as its text) and sends the frames it is given.
// Frame: 0xF1, receiver_id, sender_id, u16 cmd_type, u16 data_length (little endian), body.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class MatchServer
{
    public const int DefaultPort = 15862;
    private const int HeaderLength = 7;
    private readonly TcpListener m_listener;
    private readonly TextWriter m_log;
    private readonly object m_gate = new object();
    private NetworkStream m_stream;

    /// <summary>Every frame received: its id and body.</summary>
    public readonly List<(int id, byte[] body)> Received = new List<(int, byte[])>();

    public MatchServer(int port, TextWriter log)
    {
        m_log = log;
        m_listener = new TcpListener(IPAddress.Loopback, port);
        m_listener.Start();
        Thread accept = new Thread(AcceptLoop) { IsBackground = true };
        accept.Start();
    }

    /// <summary>While set, heartbeats go unanswered, as from a server that has stopped.</summary>
    public bool Silent { get; set; }

    public void Stop()
    {
        m_listener.Stop();
        lock (m_gate) m_stream?.Close();
    }

    /// <summary>The frames received so far with that id.</summary>
    public List<byte[]> Bodies(int id)
    {
        List<byte[]> list = new List<byte[]>();
        lock (Received)
            foreach (var (frameId, body) in Received)
                if (frameId == id) list.Add(body);
        return list;
    }

    /// <summary>The text of each GM command (103) received so far.</summary>
    public List<string> Commands()
    {
        List<string> list = new List<string>();
        foreach (byte[] body in Bodies(103))
            list.Add(GmText(body));
        return list;
    }

    private static string GmText(byte[] body)
    {
        // the text fills the 128-byte field from the start, zeros after
        return body.Length < 2 ? "" : Encoding.UTF8.GetString(body, 1, body.Length - 1).Split('\0')[0];
    }

    public void Send(int id, byte[] body)
    {
        byte[] frame = new byte[HeaderLength + body.Length];
        frame[0] = 0xF1;
        BitConverter.TryWriteBytes(new Span<byte>(frame, 3, 2), (ushort)id);
        BitConverter.TryWriteBytes(new Span<byte>(frame, 5, 2), (ushort)body.Length);
        Array.Copy(body, 0, frame, HeaderLength, body.Length);
        SendBytes(frame);
    }

    /// <summary>Writes bytes to the console as they are, framed or not.</summary>
    public void SendBytes(byte[] bytes)
    {
        lock (m_gate)
        {
            if (m_stream == null) { m_log.WriteLine("no console connected"); return; }
            m_stream.Write(bytes, 0, bytes.Length);
        }
    }

    private void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient client = m_listener.AcceptTcpClient();
                m_log.WriteLine("console connected");
                lock (m_gate)
                {
                    m_stream?.Close();
                    m_stream = client.GetStream();
                }
                Thread read = new Thread(() => ReadLoop(client)) { IsBackground = true };
                read.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    private void ReadLoop(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        byte[] header = new byte[HeaderLength];
        try
        {
            while (ReadExactly(stream, header, 0, HeaderLength))
            {
                if (header[0] != 0xF1) { m_log.WriteLine("bad prefix {0:X2}", header[0]); break; }
                int id = BitConverter.ToUInt16(header, 3);
                byte[] body = new byte[BitConverter.ToUInt16(header, 5)];
                if (!ReadExactly(stream, body, 0, body.Length)) break;
                lock (Received) Received.Add((id, body));
                m_log.WriteLine(id == 103 ? $"recv {id} len {body.Length} GM {GmText(body)}" : $"recv {id} len {body.Length}");
                if (id == 101) Send(102, new byte[4]);
                else if (id == 119 && !Silent) Send(120, new byte[] { 1 });
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (m_gate)
            if (m_stream == stream) m_stream = null;
        m_log.WriteLine("console disconnected");
    }

    private static bool ReadExactly(NetworkStream stream, byte[] buffer, int offset, int count)
    {
        while (count > 0)
        {
            int n = stream.Read(buffer, offset, count);
            if (n <= 0) return false;
            offset += n;
            count -= n;
        }
        return true;
    }

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : DefaultPort;
        TextWriter log = TextWriter.Synchronized(Console.Out);
        MatchServer server = new MatchServer(port, log);
        log.WriteLine("match server stand-in on 127.0.0.1:{0}", port);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) continue;
            if (parts[0] == "quit") break;
            if (parts[0] != "send" || parts.Length < 2) { log.WriteLine("send <id> <hex body> | quit"); continue; }
            server.Send(int.Parse(parts[1], CultureInfo.InvariantCulture), Convert.FromHexString(parts.Length > 2 ? parts[2].Replace(" ", "") : ""));
        }
        server.Stop();
    }
}

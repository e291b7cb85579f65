/*
 * Worker thread that owns the client's TCP connection and polls it. Its loop serves the net
 * EventLoop: connect, close and send requests arrive as events and are handled on this thread, and
 * when no event is waiting it reads TCP and UDP data. TCP bytes accumulate in a 30000-byte cache
 * that SearchTCPPackage splits into frames, each starting with byte 0xf1, a ProtoClientHeader and
 * data_length payload bytes. Each frame is posted to the main loop as a RecvProtoEvent, as are
 * connection results and disconnects.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;

public class NetThread : WorkerThread
{
    private TcpClient m_tcpclient;
    private NetworkStream m_tcpstream;
    /// <summary>
    /// Holds bytes received but not yet consumed as whole frames; m_tcpcacheLen counts how many at
    /// the front are valid.
    /// </summary>
    private byte[] m_tcpcache = new byte[30000];
    private int m_tcpcacheLen = 0;

    private UdpClient m_udpclient;
    private byte[] m_udpcache = new byte[30000];
    private int m_udpcacheLen = 0;
    /// <summary>
    /// Set while a BeginConnect is outstanding, so repeated connect requests are ignored until
    /// OnConnectResult runs.
    /// </summary>
    private bool m_bConnecting = false;

    public NetThread(EventLoop loop)
        : base(loop)
    {
    }

    protected override void WorkerProc()
    {
        Debug.Log("NetThread Start");
        // This is the same net loop ThreadPool passed to the constructor. Reaching it here waits
        // on the ThreadPool instance lock until the constructor that started this thread has
        // finished.
        EventLoop loop = ThreadPool.NetLoop;

        //---------注册消息--------------
        loop.RegisterMessage(EventDef.SendProto, new Action<SendProtoEvent>(OnSendProto));

        loop.RegisterMessage(EventDef.EVD_START_CONNECT, new Action<StartConnectEvent>(OnStartConnect));
        loop.RegisterMessage(EventDef.EVD_CLOSE_CONNECT, new Action<CloseConnectEvent>(OnCloseConnect));
        loop.RegisterMessage(EventDef.EVD_NETTHREADCONNECT_RESULT, new Action<System.IAsyncResult>(OnConnectResult));

        while (true)
        {
            BaseEvent ev = loop.GetMessage();
            // A null event means the queue is empty, so the thread polls both sockets instead.
            if (ev == null)
            {
                try
                {
                    bool bTCPSleep = false;
                    bool bUDPSleep = false;
                    if(!OnReceiveTCPProto())
                    {
                        bTCPSleep = true;
                    }
                    if(!OnReceiveUDPProto())
                    {
                        bUDPSleep = true;
                    }
                    
                    // Sleeping only when neither socket had data avoids spinning the CPU, while
                    // busy sockets are still drained without delay.
                    if(bTCPSleep && bUDPSleep)
                    {
                        Thread.Sleep(1);
                    }
                }
                catch
                {
                    // Any receive or parse exception discards the buffered bytes of both caches,
                    // so parsing restarts with the next data.
                    m_udpcacheLen = 0;
                    m_tcpcacheLen = 0;
                    Debug.LogError("Recv TCP or UDP Error");
                }
                continue;
            }
            else if (ev.id == EventDef.EVD_QUIT_THREAD)
            {
                break;
            }
            // Every other event is handed to loop.SendMessage.
            loop.SendMessage(ev);
        }

        // Reached only after EVD_QUIT_THREAD; the TCP connection is closed on this thread before
        // it ends.
        OnDestroy();
        Debug.Log("Exit NetThread");
    }

    private void OnDestroy()
    {
        if(m_tcpclient != null)
        {
            if (m_tcpclient.Connected) m_tcpclient.Client.Disconnect(false);
            m_tcpstream?.Close();
            m_tcpclient.Close();
            m_tcpstream = null;
            m_tcpclient = null;
        }
    }

    private void OnConnectResult(System.IAsyncResult ar)
    {
        if(ar.IsCompleted && m_tcpclient != null && m_tcpclient.Connected)
        {
            // A 50 ms send timeout makes a blocked Write in OnSendProto throw, and its catch then
            // closes the connection.
            m_tcpclient.SendTimeout = 50;
            // Setting the stream is what enables OnReceiveTCPProto and OnSendProto.
            m_tcpstream = m_tcpclient.GetStream();
            ConnectSuccessEvent suc = new ConnectSuccessEvent();
            suc.tcpclient = m_tcpclient;
            ThreadPool.MainLoop.PostMessage(suc);
            Debug.Log("Tcp Ready");
        }
        else
        {
            Debug.Log("Tcp Failed");
            UILoginStatusEvent loginStatusEvent = new UILoginStatusEvent();
            loginStatusEvent.status = "TCP连接失败";
            ThreadPool.MainLoop.PostMessage(loginStatusEvent);
        }
        // Cleared on both outcomes so a later StartConnect can try again.
        this.m_bConnecting = false;
    }

    private void OnStartConnect(StartConnectEvent evin)
    {
        string ipAddress = evin.ipAddress;
        int port = evin.port;
        
        try
        {
            if(m_bConnecting)
            {
                return;
            }
            // An already connected client is reported again instead of reconnecting.
            if(m_tcpclient != null && m_tcpclient.Connected)
            {
                ConnectSuccessEvent suc = new ConnectSuccessEvent();
                suc.tcpclient = m_tcpclient;
                ThreadPool.MainLoop.PostMessage(suc);
                return;
            }
            m_tcpclient = new TcpClient();
            m_bConnecting = true;
            // The callback fires when the attempt completes, whether or not it succeeded;
            // OnConnectResult checks Connected to tell which.
            m_tcpclient.BeginConnect(ipAddress, port, new System.AsyncCallback(OnConnectCallback), null);
        }
        catch(ArgumentNullException e)
        {
            m_tcpclient = null;
            m_tcpstream = null;
            Debug.LogErrorFormat("ArgumentNullException: {0}", e);
            // On a synchronous failure the client is dropped and pending events on this thread's
            // loop are discarded.
            m_loop.ClearMessageQueue();
        }
        catch (SocketException e)
        {
            m_tcpclient = null;
            m_tcpstream = null;
            Debug.LogErrorFormat("SocketException: {0}", e);
            m_loop.ClearMessageQueue();
        }
    }

    private void OnConnectCallback(System.IAsyncResult ar)
    {
        OnConnectResult(ar);
    }

    private void OnCloseConnect(CloseConnectEvent ev)
    {        
        try
        {
            // Buffered bytes belong to the old connection, so they are dropped first.
            m_tcpcacheLen = 0;
            if (m_tcpclient != null)
            {
                m_tcpclient.Client.Disconnect(false);
                m_tcpstream.Close();
                m_tcpclient.Close();
                m_tcpstream = null;
                m_tcpclient = null;
            }

            // DisConnectSuccessEvent is posted even when no client existed; an exception in the
            // teardown above skips it.
            DisConnectSuccessEvent suc = new DisConnectSuccessEvent();
            ThreadPool.MainLoop.PostMessage(suc);
            Debug.Log("TCP　disconnected");
        }
        catch
        {
        }
    }

    private void OnSendProto(SendProtoEvent ev)
    {
        Byte[] package = ev.package;
        try
        {
            // With no stream, because there is no connection yet, the package is dropped without
            // notice.
            if(m_tcpstream != null)
            {
                m_tcpstream.Write(package, 0, package.Length);
            }
        }
        catch
        {
            // Any write failure closes the whole connection and reports the disconnect.
            OnCloseConnect(null);
        }
    }

    private bool OnReceiveTCPProto()
    {
        if (m_tcpstream == null)
            return false;

        if(!m_tcpstream.DataAvailable)
        {
            return false;
        }
        // Appends after the unconsumed bytes, up to the free space left in the cache.
        m_tcpcacheLen += m_tcpstream.Read(m_tcpcache, m_tcpcacheLen, m_tcpcache.Length - m_tcpcacheLen);
        // Zero total bytes after a read throws, and the catch in WorkerProc then resets the
        // caches.
        if (m_tcpcacheLen == 0)
            throw (new System.Exception("OnReceiveProto No Data\n"));

        SearchTCPPackage();
        return true;
    }

    /// <summary>
    /// Extracts as many complete frames as the cache holds. For example, with a header of H bytes,
    /// a cache of H + 25 bytes whose header says data_length 20 yields one 20-byte payload. That
    /// payload is posted, and the last 5 bytes move to the front to wait for more.
    /// </summary>
    void SearchTCPPackage()
    {
        int headerLen = Marshal.SizeOf(typeof(ProtoClientHeader));
        while (true)
        {
            if (m_tcpcacheLen < 0)
            {
                throw (new System.Exception("SearchPackage m_index < 0"));
            }

            if (m_tcpcacheLen == 0)
            {
                break;
            }
            if (m_tcpcacheLen < headerLen)
            {
                break;
            }

            //检查包头
            if (m_tcpcache[0] != 0xf1)
            {
                // Shifts the cache to the next 0xf1, or empties it if there is none, so the header
                // is always read at offset 0.
                RelocateTcpHeader();
            }
            if (m_tcpcacheLen < headerLen)
            {
                break;
            }

            ProtoClientHeader clientHeader = (ProtoClientHeader)ProtoManager.BytesToStruct(m_tcpcache, 0, typeof(ProtoClientHeader));
            // A length that could never fit in the cache marks a false header start: one byte is
            // dropped and the search resumes.
            if (!IsValidDataLength(clientHeader.data_length, headerLen, m_tcpcache.Length))
            {
                //包头长度无效 丢弃该字节重新寻找包头
                System.Array.Copy(m_tcpcache, 1, m_tcpcache, 0, m_tcpcacheLen - 1);
                m_tcpcacheLen -= 1;
                continue;
            }
            if (m_tcpcacheLen < (headerLen + clientHeader.data_length))
            {
                // This is a partial frame, so its bytes are kept until a later read completes it.
                break;
            }
            byte[] package = new byte[clientHeader.data_length];
            System.Array.Copy(m_tcpcache, headerLen, package, 0, package.Length);

            // Unknown cmd_type values are still posted, with a null proto.
            System.Type t = ProtoDef.GetType(clientHeader.cmd_type);
            object recvData = null;
            if (t != null)
            {
                recvData = ProtoManager.BytesToStruct(package, 0, t);
            }
            RecvProtoEvent recvProtoEvent = new RecvProtoEvent(clientHeader.cmd_type);
            recvProtoEvent.proto = recvData;
            ThreadPool.MainLoop.PostMessage(recvProtoEvent);

            //如果该包已经到达cache尾端 则长度置0，并返回
            if (m_tcpcacheLen == (package.Length + headerLen))
            {
                m_tcpcacheLen = 0;
                return;
            }

            //否则 用memcpy把后面移上来
            System.Array.Copy(m_tcpcache, headerLen + package.Length, m_tcpcache, 0, m_tcpcacheLen - package.Length - headerLen);
            m_tcpcacheLen -= (package.Length + headerLen);
        }
    }

    private void Decode()
    {
        int headerLen = ProtoManager.GetPCHeaderLen();
        if (m_tcpcacheLen < headerLen)
        {
            return;
        }

        if (m_tcpcache[0] != 0xf1)
        {
            RelocateTcpHeader();
        }
        if (m_tcpcacheLen < headerLen)
        {
            return;
        }

        ProtoClientHeader clientHeader = (ProtoClientHeader)ProtoManager.BytesToStruct(m_tcpcache, 0, typeof(ProtoClientHeader));
        if (!IsValidDataLength(clientHeader.data_length, headerLen, m_tcpcache.Length))
        {
            System.Array.Copy(m_tcpcache, 1, m_tcpcache, 0, m_tcpcacheLen - 1);
            m_tcpcacheLen -= 1;
            return;
        }
        int protoLen = headerLen + clientHeader.data_length;
        if (m_tcpcacheLen < protoLen)
        {
            return;
        }
        object package = null;
        System.Type t = ProtoDef.GetType(clientHeader.cmd_type);
        if (t == null)
        {
        }
        else
        {
            package = ProtoManager.BytesToStruct(m_tcpcache, headerLen, t);
        }

        int leftLen = m_tcpcacheLen - protoLen;
        if (leftLen > 0)
        {
            System.Array.Copy(m_tcpcache, protoLen, m_tcpcache, 0, leftLen);
            m_tcpcacheLen = leftLen;
        }
        else
        {
            m_tcpcacheLen = 0;
        }

        if (package != null)
        {
            RecvProtoEvent recvProtoEvent = new RecvProtoEvent(clientHeader.cmd_type);
            recvProtoEvent.proto = package;
            ThreadPool.MainLoop.PostMessage(recvProtoEvent);
        }
    }

    /// <summary>
    /// Accepts payload lengths from 0 to bufferLen minus headerLen, so a whole frame always fits in
    /// the 30000-byte cache; a negative length or one of 30000 fails.
    /// </summary>
    private static bool IsValidDataLength(long dataLength, int headerLen, int bufferLen)
    {
        return dataLength >= 0 && dataLength <= bufferLen - headerLen;
    }

    /// <summary>
    /// Starts at index 1 so the current first byte is always skipped; when no 0xf1 is found, index
    /// reaches m_tcpcacheLen and the cache becomes empty.
    /// </summary>
    private void RelocateTcpHeader()
    {
        int index = 1;
        for (; index < m_tcpcacheLen; ++index)
        {
            if (m_tcpcache[index] == 0xf1)
            {
                break;
            }
        }
        System.Array.Copy(m_tcpcache, index, m_tcpcache, 0, m_tcpcacheLen - index);
        m_tcpcacheLen -= index;
    }

    private void OnStartListenUDP()
    {
        try
        {
            if (m_udpclient != null)
            {
                OnStopListenUDP();
            }
            Debug.Log("Udp Ready");            
        }
        catch (System.Exception e)
        {
            m_udpclient = null;
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// Closes and forgets the UDP client; errors are only logged.
    /// </summary>
    private void OnStopListenUDP()
    {
        try
        {
            if (m_udpclient != null)
            {
                m_udpclient.Close();
                m_udpclient = null;
                Debug.Log("Udp Closed");
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// Reads one pending datagram into the UDP cache and throws for datagrams that are empty or
    /// longer than 30000 bytes. After splitting, the length is reset to 0.
    /// </summary>
    private bool OnReceiveUDPProto()
    {
        if (m_udpclient == null)
            return false;

        if (m_udpclient.Available == 0) {
            return false;
        }
        IPEndPoint remoteIpep = null;
        Byte[] data = m_udpclient.Receive(ref remoteIpep);
        if (data.Length > m_udpcache.Length)
        {
            throw (new System.Exception("OnReceiveProto Data Too Long\n"));
        }
        Array.Copy(data, m_udpcache, data.Length);
        m_udpcacheLen = data.Length;

        if (m_udpcacheLen == 0)
            throw (new System.Exception("OnReceiveProto No Data\n"));

        SearchUDPPackage();
        m_udpcacheLen = 0;
        return true;
    }

    void SearchUDPPackage()
    {
        int headerLen = Marshal.SizeOf(typeof(ProtoClientHeader));
        while (true)
        {
            if (m_udpcacheLen < 0)
            {
                throw (new System.Exception("SearchPackage m_index < 0"));
            }

            if (m_udpcacheLen == 0)
            {
                break;
            }
            if (m_udpcacheLen < headerLen)
            {
                break;
            }

            ProtoClientHeader clientHeader = (ProtoClientHeader)ProtoManager.BytesToStruct(m_udpcache, 0, typeof(ProtoClientHeader));
            // Unlike TCP, an invalid length discards the rest of the datagram instead of resyncing
            // byte by byte.
            if (!IsValidDataLength(clientHeader.data_length, headerLen, m_udpcache.Length))
            {
                m_udpcacheLen = 0;
                break;
            }
            if (m_udpcacheLen < (headerLen + clientHeader.data_length))
            {
                break;
            }
            byte[] package = new byte[headerLen + clientHeader.data_length];
            System.Array.Copy(m_udpcache, package, package.Length);

            if (m_udpcacheLen == package.Length)
            {
                m_udpcacheLen = 0;
                break;
            }
            System.Array.Copy(m_udpcache, package.Length, m_udpcache, 0, m_udpcacheLen - package.Length);
            m_udpcacheLen -= package.Length;
        }
    }
}

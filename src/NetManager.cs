/*
 * Keeps the console's network session. Awake makes the component the shared instance, Start
 * registers handlers on ThreadPool.MainLoop and posts a first connect to ThreadPool.NetLoop, and
 * each Update hands queued MainLoop messages to those handlers on the main thread. A successful
 * connect sends a login request, and a login ack with result 0 marks DataManager logged in. A
 * disconnect or a UI login status marks it disconnected and starts a timer that posts a new
 * connect after reconnectInterval seconds.
 */
using System;
using UnityEngine;

/// <summary>
/// 网络管理: the console's side of the link NetThread runs — connect, log in, send, and deliver
/// what reaches ThreadPool.MainLoop on the main thread.
/// </summary>
public class NetManager : MonoBehaviour
{
    private static NetManager m_instance;
    private DataManager m_dataMgr;

    /// <summary>
    /// 断线重连间隔（秒）
    /// </summary>
    public float reconnectInterval = 3f;
    /// <summary>
    /// Below zero the reconnect timer is off; from zero it counts seconds since the last
    /// disconnect. At 30 frames a second with the default 3 s, a new connect goes out about 90
    /// updates later.
    /// </summary>
    private float m_reconnectTiming = -1;

    public static NetManager Instance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        m_dataMgr = DataManager.Instance;
        EventLoop loop = ThreadPool.MainLoop;
        loop.RegisterMessage(EventDef.EVD_CONNECT_SUCCESS, new Action<ConnectSuccessEvent>(OnConnectSuccess));
        loop.RegisterMessage(EventDef.UI_LOGIN_STATUS, new Action<UILoginStatusEvent>(OnLoginStatus));
        loop.RegisterMessage(EventDef.EVD_DISCONNECT_SUCCESS, new Action<DisConnectSuccessEvent>(OnDisConnect));
        loop.RegisterMessage(ProtoDef.LoginClientAck, new Action<RecvProtoEvent>(OnLoginAck));
        StartConnect();
    }

    void Update()
    {
        BaseEvent ev;
        while ((ev = ThreadPool.MainLoop.GetMessage()) != null)
        {
            ThreadPool.MainLoop.SendMessage(ev);
        }

        if (m_reconnectTiming >= 0)
        {
            m_reconnectTiming += Time.deltaTime;
            if (m_reconnectTiming >= reconnectInterval)
            {
                // Set back to -1 before connecting, so one disconnect gives one attempt; a further
                // disconnect event starts the count again.
                m_reconnectTiming = -1;
                StartConnect();
            }
        }
    }

    public void StartConnect()
    {
        StartConnectEvent ev = new StartConnectEvent();
        ev.ipAddress = DestIPConfig.Instance.DestServerIP.Trim();
        ev.port = DataManager.LOGIN_PORT;
        ThreadPool.NetLoop.PostMessage(ev);
    }

    public void SendProto(int cmd, byte[] body)
    {
        ProtoClientHeader header = new ProtoClientHeader();
        header.prefix = 0xf1;
        header.sender_id = (byte)DataManager.ServeruiID;
        header.cmd_type = (ushort)cmd;
        // The ushort cast keeps only the low 16 bits of the body length. The package below is the
        // header bytes followed by the body.
        header.data_length = (ushort)body.Length;
        byte[] head = ProtoManager.StructToBytes(header);

        SendProtoEvent ev = new SendProtoEvent(cmd);
        ev.package = new byte[head.Length + body.Length];
        Array.Copy(head, ev.package, head.Length);
        Array.Copy(body, 0, ev.package, head.Length, body.Length);
        ThreadPool.NetLoop.PostMessage(ev);
    }

    public void CloseConnect()
    {
        ThreadPool.NetLoop.PostMessage(new CloseConnectEvent());
    }

    private void OnConnectSuccess(ConnectSuccessEvent ev)
    {
        ClientLoginReq req = new ClientLoginReq();
        req.client_name = new byte[16];
        req.user_id = (byte)DataManager.ServeruiID;
        SendProto(ProtoDef.LoginClientReq, ProtoManager.StructToBytes(req));
    }

    private void OnLoginAck(RecvProtoEvent ev)
    {
        ClientLoginAck proto = ev.proto as ClientLoginAck;
        if (proto != null && proto.result == 0)
        {
            m_dataMgr.LoginStatus = DataManager.LOGIN_STATUS_LOGINED;
        }
    }

    private void OnLoginStatus(UILoginStatusEvent ev)
    {
        Debug.Log(ev.status);
        OnDisConnect(null);
    }

    private void OnDisConnect(DisConnectSuccessEvent ev)
    {
        m_dataMgr.LoginStatus = DataManager.LOGIN_STATUS_DISCONNECTED;
        m_reconnectTiming = 0;
    }
}

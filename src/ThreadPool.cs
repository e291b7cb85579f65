/*
 * Process-wide registry of named EventLoops and owner of the network worker. The singleton's
 * constructor creates the ui and net loops and starts NetThread on the net loop. The static
 * MainLoop, NetLoop, PortLoop and RSLoop properties look up their loop by name once and then keep
 * it.
 */
using System.Threading;
using System.Collections.Generic;

public class ThreadPool
{
    private static object m_lockNew = new object();
    private static ThreadPool m_ins = null;

    private object m_lockDic;
    private Dictionary<string, EventLoop> m_dic;

    private WorkerThread m_netThread;
    private WorkerThread m_rsThread;

    private static object m_lockMainLoop = new object();
    private static EventLoop m_mainloop = null;
    private static object m_lockNetLoop = new object();
    private static EventLoop m_netLoop = null;
    private static object m_lockPortLoop = new object();
    private static EventLoop m_portLoop = null;
    private static object m_lockRSLoop = new object();
    private static EventLoop m_RSLoop = null;
    
    /// <summary>
    /// Runs inside the lock taken by Instance, so a thread that reaches Instance during
    /// construction, as NetThread does through NetLoop, waits until m_ins is assigned.
    /// </summary>
    private ThreadPool()
    {
        this.m_lockDic = new object();
        this.m_dic = new Dictionary<string, EventLoop>();

        this.InitThreadPool();
    }

    private void InitThreadPool()
    {
        this.CreateMessageLoop("ui");
        EventLoop net = this.CreateMessageLoop("net");

        this.m_netThread = new NetThread(net);
    }

    /// <summary>
    /// Only asks the net thread to quit and gives it 200 ms; it does not wait for the thread to
    /// end.
    /// </summary>
    public void ExitAllSubThread()
    {
        this.m_netThread.ExitThreadAsync();
        Thread.Sleep(200);
    }

    public EventLoop CreateMessageLoop(string _name)
    {
        lock (this.m_lockDic)
        {
            // A name that is already registered returns null and keeps the existing loop.
            if (this.m_dic.ContainsKey(_name))
                return null;

            EventLoop msgLoop = new EventLoop();
            this.m_dic.Add(_name, msgLoop);

            return msgLoop;
        }
    }

    public EventLoop GetMessageLoop(string _name)
    {
        // This read is not locked, and an unregistered name makes the Dictionary indexer throw
        // KeyNotFoundException.
        return this.m_dic[_name];
    }

    public static ThreadPool Instance
    {
        get
        {
            if (m_ins == null)
            {
                lock (m_lockNew)
                {
                    if (m_ins == null)
                    {
                        m_ins = new ThreadPool();
                    }
                }
            }
            return m_ins;
        }
    }

    public static EventLoop MainLoop
    {
        get
        {
            // Double-checked lazy lookup: the loop is fetched once and cached for the rest of the
            // process.
            if(m_mainloop == null)
            {
                lock (m_lockMainLoop)
                {
                    if(m_mainloop == null)
                    {
                        m_mainloop = ThreadPool.Instance.GetMessageLoop("ui");
                    }
                }
            }
            return m_mainloop;
        }
    }

    public static EventLoop NetLoop
    {
        get
        {
            if(m_netLoop == null)
            {
                lock(m_lockNetLoop)
                {
                    if(m_netLoop == null)
                    {
                        m_netLoop = ThreadPool.Instance.GetMessageLoop("net");
                    }
                }
            }
            return m_netLoop;
        }
    }

    public static EventLoop PortLoop
    {
        get
        {
            if (m_portLoop == null)
            {
                lock (m_lockPortLoop)
                {
                    if (m_portLoop == null)
                    {
                        // InitThreadPool creates only ui and net, so this and RSLoop resolve only
                        // after CreateMessageLoop has registered port or rs.
                        m_portLoop = ThreadPool.Instance.GetMessageLoop("port");
                    }
                }
            }
            return m_portLoop;
        }
    }

    public static EventLoop RSLoop
    {
        get
        {
            if (m_RSLoop == null)
            {
                lock (m_lockRSLoop)
                {
                    if (m_RSLoop == null)
                    {
                        m_RSLoop = ThreadPool.Instance.GetMessageLoop("rs");
                    }
                }
            }
            return m_RSLoop;
        }
    }
}

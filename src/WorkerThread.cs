/*
 * Base for threads that each serve one EventLoop: the constructor starts a background thread at
 * once, and ExitThreadAsync posts a quit event without waiting.
 */
using System.Threading;
using UnityEngine;

//工作线程
public class WorkerThread
{
    protected EventLoop m_loop;
    protected Thread m_thread;

    protected WorkerThread(EventLoop loop)
    {
        this.m_loop = loop;
        this.InitThread();
    }
    public void ExitThreadAsync()
    {
        this.m_loop.PostMessage(new QuitThreadEvent());
    }

    protected virtual void WorkerProc()
    {
        this.m_loop.Run();
    }
    protected void InitThread()
    {
        this.m_thread = new Thread(new ThreadStart(WorkerProc));
        // Background threads do not keep the process alive at exit.
        this.m_thread.IsBackground = true;
        this.m_thread.Start();
    }
}

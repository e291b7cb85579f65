/*
 * Per-frame keyboard hub for the server UI. Enter posts GMEventNotify on the main loop, and F11
 * toggles the server console. Digit keys post judge NumberKeyEvents, and Escape calls
 * PannelManager.DestroyPannel. A PowerSubpanelNotify subscription registered in Start turns the
 * digit keys on and off.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private DataManager m_date;
    private MainUI m_mainUI;

    /// <summary>
    /// Tracks the console state on this side only; it starts hidden and flips on each F11.
    /// </summary>
    private bool displayServerConsole;
    private bool bOpenJudgeMsg = true;
    void Start()
    {
        m_date = DataManager.Instance;
        m_mainUI = MainUI.Instance;
        displayServerConsole = false;
        
        ThreadPool.MainLoop.RegisterMessage(EventDef.PowerSubpanelNotify, new System.Action<PowerSubpanelNotifyEvent>(OnPowerSubpanelNotify));
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            ThreadPool.MainLoop.SendMessage(new GMEventNotify());
        }

        if (Input.GetKeyDown(KeyCode.F11))
        {
            if (displayServerConsole)
            {
                displayServerConsole = false;
                // The forced variant skips the test-mode and ServeruiID gate, so the toggle goes
                // out from any client outside the MCFlag range.
                GMWidget.SendGMCommentForce("-console {0}", 0);
                Debug.Log("隐藏服务器console");
            }
            else
            {
                displayServerConsole = true;
                GMWidget.SendGMCommentForce("-console {0}", 1);
                Debug.Log("显示服务器console");
            }
        }

        KeyboardInput_Judge();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PannelManager.DestroyPannel();
        }
    }

    /// <summary>
    /// 裁判员界面的快捷键
    /// </summary>
    private void KeyboardInput_Judge()
    {
        //当打开GM界面时，不允许按裁判键
        if (m_mainUI.m_gmWidget != null || !bOpenJudgeMsg)
        {
            // While the GM box is open or judge messages are off, digit keys post nothing and any
            // open judge widget is destroyed on every frame.
            if (m_mainUI.m_judgeWidget != null)
            {
                Destroy(m_mainUI.m_judgeWidget.gameObject);
            }
            return;
        }
        for (KeyCode k = KeyCode.Alpha0; k <= KeyCode.Alpha9; k++)
        {
            if (Input.GetKeyDown(k))
            {
                NumberKeyEvent ev = new NumberKeyEvent();
                ev.isPressed = true;
                // KeyCode digits are consecutive, so Alpha7 minus Alpha0 gives 7. Both press and
                // release are posted, so listeners get both edges of each key.
                ev.number = k - KeyCode.Alpha0;
                ThreadPool.MainLoop.SendMessage(ev);
            }
            if (Input.GetKeyUp(k))
            {
                NumberKeyEvent ev = new NumberKeyEvent();
                ev.isPressed = false;
                ev.number = k - KeyCode.Alpha0;
                ThreadPool.MainLoop.SendMessage(ev);
            }
        }
    }
    //ctrl查看自检层数
    private void KeyboardInput_SelfCheckLayerPop()
    {
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            GMWidget.SendGMComment("-ctr down");
        }
        if (Input.GetKeyUp(KeyCode.LeftControl))
        {
            GMWidget.SendGMComment("-ctr up");
        }
    }

    private void OnPowerSubpanelNotify(PowerSubpanelNotifyEvent ev)
    {
        // Set from the event's isOpen; the field defaults to true before any event arrives.
        bOpenJudgeMsg = ev.isOpen;
        Debug.Log("Judge Msg " + bOpenJudgeMsg);
    }
}

/*
 * Control panel for one flycat, chosen by flycatindex. Each button sends a -flycat GM command made
 * of teamid and a fixed action code, and logs it. Each frame, Update reads DataManager.flycat at
 * flycatindex + 1, sets the online sprite and stores the online flag. It then shows the battery
 * only while online; offline shows "--".
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Values compared against the online field of a flycat entry.
/// </summary>
public class Flycat2022Online
{
    public const int Online = 1;
    public const int Offline = 0;
}


public class Flycat2022SubPanel : MonoBehaviour
{
    public FlycateIndex flycatindex;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;

    public TextMeshPro battery;

    //上料模式
    public ComplexBtn BtnDocking;
    //停止对接
    public ComplexBtn BtnCancelDocking;
    //微调抬升
    public ComplexBtn BtnUp;
    //微调释放
    public ComplexBtn BtnRelsease;
    //优先中心
    public ComplexBtn GoCenter;
    //优先边缘
    public ComplexBtn BtnEdge;
    //复位
    public ComplexBtn BtnReset;
    //领取任务点
    public ComplexBtn BtnClaim;
    //停止
    public ComplexBtn BtnStop;

    int m_connect = 0;
    DataManager m_data;
    /// <summary>
    /// Team number sent in commands. It is the raw enum value, while the flycat array is read one
    /// slot higher.
    /// </summary>
    private int teamid;
    void Start()
    {
        m_data = DataManager.Instance;
        teamid = (int)flycatindex;

        BtnDocking.AddListener(OnBtnDocking);
        BtnCancelDocking.AddListener(OnBtnCancelDocking);
        BtnUp.AddListener(OnBtnUp);
        BtnRelsease.AddListener(OnBtnRelsease);
        GoCenter.AddListener(OnGoCenter);
        BtnEdge.AddListener(OnBtnEdge);
        BtnReset.AddListener(OnBtnReset);
        BtnClaim.AddListener(OnBtnClaim);
        BtnStop.AddListener(OnBtnStop);

    }

    private void OnBtnStop()
    {
        // Example: with teamid 0 the stop button sends "-flycat 0 3".
        GMWidget.SendGMComment(string.Format("-flycat {0} 3", teamid));
        Debug.Log(string.Format("-flycat {0} 3", teamid));

    }


   private void OnBtnDocking()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 7", teamid));
        Debug.Log(string.Format("-flycat {0} 7", teamid));

    }
    private void OnBtnCancelDocking()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 8", teamid));
        Debug.Log(string.Format("-flycat {0} 8", teamid));

    }
    private void OnBtnUp()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 5", teamid));
        Debug.Log(string.Format("-flycat {0} 5", teamid));

    }
    private void OnBtnRelsease()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 6", teamid));
        Debug.Log(string.Format("-flycat {0} 6", teamid));

    }
    
    private void OnGoCenter()
    {
        // Codes sent by this panel: 1 for GoCenter and Reset, 2 for claim, 3 for stop, 4 for edge,
        // 5 for up, 6 for release, 7 for docking and 8 for cancel docking.
        GMWidget.SendGMComment(string.Format("-flycat {0} 1", teamid));
        Debug.Log(string.Format("-flycat {0} 1", teamid));

    }
    private void OnBtnEdge()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 4", teamid));
        Debug.Log(string.Format("-flycat {0} 4", teamid));

    }
    private void OnBtnReset()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 1", teamid));
        Debug.Log(string.Format("-flycat {0} 1", teamid));
    }
    private void OnBtnClaim()
    {
        GMWidget.SendGMComment(string.Format("-flycat {0} 2", teamid));
        Debug.Log(string.Format("-flycat {0} 2", teamid));
    }
    void Update()
    {
        // UpdateConnectState runs first because UpdateBatteryState checks the m_connect value it
        // sets.
        UpdateConnectState();
        UpdateBatteryState();
    }

    private void UpdateBatteryState()
    {
        if (m_connect != Flycat2022Online.Online)
        {
            return;
        }
        // The battery value gets a percent sign, e.g. 85 becomes "85%".
        battery.text = m_data.flycat[(int)flycatindex + 1].battery + "%";
    }

    private void ClearUIData()
    {
        battery.text = "--";
    }

    private void UpdateConnectState()
    {
        m_connect = m_data.flycat[(int)flycatindex + 1].online;
        if (m_connect == Flycat2022Online.Online)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
        }
    }
}

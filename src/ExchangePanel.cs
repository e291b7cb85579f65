/*
 * Operator panel for one exchange station, chosen by the index field. Start wires each button to a
 * handler. Each handler sends an -exchangeproaction GM command built from the station's robot ID
 * and an ExchangeCommand code, and logs the same string. Each frame, Update reads the station's
 * entry in DataManager.exchangeInfoPro. It first refreshes the connection sprite and online flag,
 * then the status text, which is written only while the station is online.
 */
using UnityEngine;
using TMPro;


public class ExchangePanel : MonoBehaviour
{
    /// <summary>
    /// Its integer value picks which exchangeInfoPro entry is read, and red versus any other value
    /// picks the robot ID sent in commands.
    /// </summary>
    public ExchangeIndex index;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;

    public TextMeshPro Status;

    // 操作按钮
    public ComplexBtn ZeroFirstGear;
    public ComplexBtn BtnFirstGear;
    public ComplexBtn BtnSecondGear;
    public ComplexBtn BtnThirdGear;
    public ComplexBtn BtnFourGear;
    public ComplexBtn BtnReset;
    public ComplexBtn BtnClear;
    public ComplexBtn BtnStop;

    /// <summary>
    /// Last online value read from exchangeInfoPro. It stays 0 until a non-null entry is seen, and
    /// UpdateState relies on it having been refreshed earlier in the same frame.
    /// </summary>
    int m_connect = 0;
    DataManager m_data;
    private int robotid;
    void Start()
    {
        m_data = DataManager.Instance;
        robotid = (int)index;
        ZeroFirstGear.AddListener(OnZeroFirstGear);
        BtnFirstGear.AddListener(OnBtnFirstGear);
        BtnSecondGear.AddListener(OnBtnSecondGear);
        BtnThirdGear.AddListener(OnBtnThirdGear);
        BtnFourGear.AddListener(OnBtnFourGear);
        BtnReset.AddListener(OnBtnReset);
        BtnClear.AddListener(OnBtnClear);
        BtnStop.AddListener(OnBtnStop);
    }

    private void OnZeroFirstGear()
    {
        // Example: on the red panel with Level0 this sends "-exchangeproaction 13 100".
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level0));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level0));
    }

    private void OnBtnFirstGear()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level1));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level1));
    }
    private void OnBtnSecondGear()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level2));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level2));
    }
    private void OnBtnThirdGear()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level3));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level3));
    }
    private void OnBtnFourGear()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level4));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Level4));
    }

    private void OnBtnClear()
    { 
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Clear));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Clear));

    }
    private void OnBtnReset()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Reset));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Reset));
    }
    private void OnBtnStop()
    {
        GMWidget.SendGMComment(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Stop));
        Debug.Log(string.Format("-exchangeproaction {0} {1}", GetExchangeRobotID(), ExchangeCommand.Stop));
    }
    /// <summary>
    /// Every index other than red yields 113, so only red maps to 13.
    /// </summary>
    public int GetExchangeRobotID()
    {
        if (index == ExchangeIndex.red)
        {
            return 13;
        }
        else
        {
            return 113;
        }
    }

    void Update()
    {
        // Order matters: UpdateConnectState sets m_connect, which UpdateState checks before
        // writing the status.
        UpdateConnectState();
        UpdateState();
    }

    private void UpdateState()
    {
        if (m_data.exchangeInfoPro[(int)index] == null)
        {
            return;
        }
        if (m_connect != ExchangeOnline.Online)
        {
            return;
        }
        // Only error codes 0 and 1 change the text; any other code leaves the previous text on
        // screen.
        if(m_data.exchangeInfoPro[(int)index].error_code == 0)
        {
            Status.text = "正常";
        }
        else if (m_data.exchangeInfoPro[(int)index].error_code == 1)
        {
            Status.text = "故障";
        }
        
    }

    private void UpdateConnectState()
    {
        if (m_data.exchangeInfoPro[(int)index] == null)
        {
            return;
        }
        // When offline, the status text is reset to "--" every frame, so the last fault text is
        // not left showing.
        m_connect = m_data.exchangeInfoPro[(int)index].is_online;
        if (m_connect == ExchangeOnline.Online)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
        }
    }

    private void ClearUIData()
    {
        Status.text = "--";
    }
}

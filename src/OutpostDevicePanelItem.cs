/*
 * Panel row for one outpost device that sends rotation commands and shows its connection and
 * rotation state. Start maps the side to robot ID 11 (red) or 111 (any other value). Each button
 * sends "-outpostdev <id> <action>", with action 1 forward, 2 back, 3 reset or 4 stop, and writes
 * the same text to the debug log. Every frame, Update reads
 * DataManager.outpostDevStatus[(int)outpostindex], checking the connection first so the rotation
 * refresh can be skipped while offline.
 */
using UnityEngine;

//前哨站子窗的item
public class OutpostDevicePanelItem : MonoBehaviour {
    public OutPostIndex outpostindex;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;
    public TMPro.TextMeshPro rotationStatus;

    public ComplexBtn BtnRotateFoward;
    public ComplexBtn BtnRotateBack;
    public ComplexBtn BtnReset;
    public ComplexBtn BtnStop;

    int m_connect;
    DataManager m_data;
    int robotid;

    // Start is called before the first frame update
    void Start () {
        m_data = DataManager.Instance;
        if(outpostindex == OutPostIndex.red)
        {
            robotid = 11;
        }
        else
        {
            robotid = 111;
        }

        BtnRotateFoward.AddListener(OnBtnRotateFoward);
        BtnRotateBack.AddListener(OnBtnRotateBack);
        BtnReset.AddListener(OnBtnReset);
        BtnStop.AddListener(OnBtnStop);
    }

    /// <summary>
    /// Sends without checking the server connection.
    /// </summary>
    void OnBtnRotateFoward()
    {
        GMWidget.SendGMComment(string.Format("-outpostdev {0} 1", robotid));
        Debug.Log(string.Format("-outpostdev {0} 1", robotid));
    }

    void OnBtnRotateBack()
    {
        GMWidget.SendGMComment(string.Format("-outpostdev {0} 2", robotid));
        Debug.Log(string.Format("-outpostdev {0} 2", robotid));
    }

    void OnBtnReset()
    {
        GMWidget.SendGMComment(string.Format("-outpostdev {0} 3", robotid));
        Debug.Log(string.Format("-outpostdev {0} 3", robotid));
    }

    void OnBtnStop()
    {
        GMWidget.SendGMComment(string.Format("-outpostdev {0} 4", robotid));
        Debug.Log(string.Format("-outpostdev {0} 4", robotid));
    }

    // Update is called once per frame
    void Update () {
        UpdateConnectState();
        UpdateRotationState();
    }

    void UpdateRotationState()
    {
        // Offline rows keep the "--" from ClearUIData. Status codes other than 0–3 leave the
        // previous text in place.
        if (m_connect != OutpostOnline.Online)
            return;

        if (m_data.outpostDevStatus[(int)outpostindex].status_code == 0)
        {
            rotationStatus.text = "空闲";
        }
        else if (m_data.outpostDevStatus[(int)outpostindex].status_code == 1)
        {
            rotationStatus.text = "顺时针旋转";
        }
        else if(m_data.outpostDevStatus[(int)outpostindex].status_code == 2)
        {
            rotationStatus.text = "逆时针旋转";
        }
        else if(m_data.outpostDevStatus[(int)outpostindex].status_code == 3)
        {
            rotationStatus.text = "复位中";
        }
    }

    void UpdateConnectState()
    {
        // Compared with OutpostOnline.Online (1); any other value counts as offline.
        m_connect = m_data.outpostDevStatus[(int)outpostindex].online;


        if (m_connect == OutpostOnline.Online)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            // Rewrites "--" every offline frame. The rotation text returns only after the link is
            // back and UpdateRotationState runs again.
            ClearUIData();
        }
    }

    void ClearUIData()
    {
        rotationStatus.text = "--";
    }
}

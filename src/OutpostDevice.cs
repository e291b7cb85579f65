/*
 * Monitors one outpost device, red or blue, from DataManager.outpostDevStatus indexed by the
 * OutPostIndex value, and offers a stop button. Start picks the robot ID and display name from the
 * side. Every frame, Update then refreshes the connection, the rotation state with temperature,
 * and the error text sent to EnvWidget, in that order. UpdateConnectState must run first because
 * UpdateRotationState reads the m_connect value it sets.
 */
using UnityEngine;

//前哨站触发装置
public class OutpostDevice : MonoBehaviour
{
    public OutPostIndex outpostindex;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;
    public TMPro.TextMeshPro rotationStatus;
    public TMPro.TextMeshPro Temperaturelabel;

    public ComplexBtn BtnStop;

    int m_connect;
    DataManager m_data;
    int robotid;
    string envName;

    void Start()
    {
        m_data = DataManager.Instance;
        // Any value other than red is treated as blue here: robot 111 and the blue name.
        if (outpostindex == OutPostIndex.red)
        {
            robotid = 11;
            envName = "红方前哨站";
        }
        else
        {
            robotid = 111;
            envName = "蓝方前哨站";
        }
        BtnStop.AddListener(OnBtnStop);
    }
    void OnBtnStop()
    {
        // Action 4 is the same stop command the panel item's stop button sends.
        GMWidget.SendGMComment(string.Format("-outpostdev {0} 4", robotid));
        Debug.Log(string.Format("-outpostdev {0} 4", robotid));
    }
    void Update()
    {
        UpdateConnectState();
        UpdateRotationState();
        UpdateError();
    }

    void UpdateError()
    {
        string error = string.Empty;

        // Only the temperature warning produces text; for red it posts "[红方前哨站:高温警告]".
        if (m_data.outpostDevStatus[(int)outpostindex].temperature_warning == 1)
        {
            error = "高温警告";
        }
       
        // With no warning, an empty string is posted, clearing this device's EnvWidget entry. This
        // happens every frame, even while offline.
        if (error != string.Empty)
        {
            error = string.Format("[{0}:{1}]", envName, error);
            EnvWidget.AddError(GetEnvId(), error);
        }
        else
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
    }

    void UpdateRotationState()
    {
        // Skipped while offline so the "--" placeholders from ClearUIData stay visible. Status
        // codes outside 0–3 keep the previous text, but the temperature is still rewritten.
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
        else if (m_data.outpostDevStatus[(int)outpostindex].status_code == 2)
        {
            rotationStatus.text = "逆时针旋转";
        }
        else if (m_data.outpostDevStatus[(int)outpostindex].status_code == 3)
        {
            rotationStatus.text = "复位中";
        }

        Temperaturelabel.text = m_data.outpostDevStatus[(int)outpostindex].cur_temperature + string.Empty;
    }

    void UpdateConnectState()
    {
        m_connect = m_data.outpostDevStatus[(int)outpostindex].online;


        if (m_connect == OutpostOnline.Online)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
        }
    }

    void ClearUIData()
    {
        rotationStatus.text = "--";
        Temperaturelabel.text = "--";
    }

    byte GetEnvId()
    {
        if (outpostindex==OutPostIndex.red)
        {
            return 23;
        }
        else if (outpostindex == OutPostIndex.blue)
        {
            return 24;
        }

        return 0;
    }
}

/// <summary>
/// Values compared with the online field of an outpost status entry.
/// </summary>
public class OutpostOnline
{
    public const int Online = 1;
    public const int Offline = 0;
}

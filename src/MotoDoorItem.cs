/*
 * Shows one team's garage-door device from DataManager.motodoorDevStatus[teamId] and sends open or
 * close GM commands. Each frame, Update reads the online, door_is_open and error fields and
 * rewrites the sprite and labels without comparing against earlier values. The open button sends
 * "-motodoor teamId 0" and the close button sends 1.
 */
using UnityEngine;

//车库门设备
public class MotoDoorItem : MonoBehaviour {
    public int teamId;
    public string envName;
    public SpriteRenderer connect;

    public Sprite onlineSprite;
    public Sprite offlineSprite;

    public TMPro.TextMeshPro status;
    public TMPro.TextMeshPro mode;
    public TMPro.TextMeshPro errorcode;

    public ComplexBtn OpenBtn;
    public ComplexBtn CloseBtn;

    DataManager m_data;
    int m_connect;//设备是否在线
    int m_state;//设备状态
    int m_errorcode;//设备异常码

    // Start is called before the first frame update
    void Start () {
        m_data = DataManager.Instance;
        OpenBtn.AddListener(OnOpenBtn);
        CloseBtn.AddListener(OnCloseBtn);
    }

    void OnCloseBtn()
    {
        GMWidget.SendGMComment("-motodoor {0} {1}", teamId, 1);
    }


    void OnOpenBtn()
    {
        GMWidget.SendGMComment("-motodoor {0} {1}", teamId, 0);
    }

    // Update is called once per frame
    void Update () {
        UpdateConnection();
        UpdateState();
        UpdateErrorCode();

    }

    private void UpdateErrorCode()
    {
        m_errorcode = m_data.motodoorDevStatus[teamId].error;

        // Writes to the status label. Only error values 0 and 1 are mapped; any other value leaves
        // the previous text.
        if (m_errorcode == 1)
        {
            status.text = "错误";
        }


        if (m_errorcode == 0)
        {
            status.text = "正常";
        }

    }

    void UpdateConnection()
    {
        /** 更新连接状态 **/
        m_connect = m_data.motodoorDevStatus[teamId].online;

        if (m_connect == 1)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            // Posts an empty error for this device's env ID to EnvWidget, and repeats this on
            // every offline frame.
            ClearUIData();
        }
    }

    void UpdateState()
    {
        /** 更新状态 **/
        m_state = m_data.motodoorDevStatus[teamId].door_is_open;

        // 0 shows 打开 and 1 shows 关闭, the same 0/1 values the open and close buttons send. Other
        // values leave the text unchanged.
        if (m_state == 0)
        {
            mode.text = "打开";
        }
        if (m_state == 1)
        {
            mode.text = "关闭";
        }
    }

    void ClearUIData()
    {
        EnvWidget.AddError(GetEnvId(), string.Empty);
    }

    /// <summary>
    /// Team 1 gives 16, team 2 gives 17, and any other team gives 0.
    /// </summary>
    byte GetEnvId()
    {
        if (teamId == 1)
        {
            return 16;
        }
        else if (teamId == 2)
        {
            return 17;
        }

        return 0;
    }
}

/*
 * Row for one silo device, chosen by userid. Each frame it reads DataManager.siloDevStatus[userid]
 * to show connection, door state with a running timer, floor state, cooldown, error code,
 * door-close countdown and open count. It then reports a fault line to EnvWidget and sets
 * DataManager.hasSiloException[userid]. UpdateConnection caches m_connect and UpdateState advances
 * runningtime, and UpdateError, which runs last, depends on both. The open and close buttons send
 * -silo commands for this userid.
 */
using UnityEngine;
using TMPro;

public class SiloDev : MonoBehaviour
{
    /// <summary>
    /// Index into siloDevStatus and hasSiloException. GetEnvId gives a nonzero env id only for 1
    /// and 2.
    /// </summary>
    public int userid;
    public string envName;

    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public SpriteRenderer connect;
    public TextMeshPro state;
    public TextMeshPro floorState;
    public TextMeshPro LabelCoolDown;
    public TextMeshPro ErrorCode;
    public TextMeshPro DoorCloseCountDown;
    public TextMeshPro OpenTime;
    private DataManager m_data;
    public ComplexBtn openSilo;
    public ComplexBtn closeSilo;

    //连接
    private int m_connect;
    //状态
    private int m_state;
    //地面状态
    private int m_floor_state;
    //实测可用子弹
    private int m_useable;
    //已经消耗的子弹
    private int m_used;
    //异常代码 0=正常 1=异常1 2=异常2
    private int m_error;
    //冷却时间
    private int cooldown;
    //门关闭倒计时
    private int m_doorclosecountdown;
    /// <summary>
    /// Seconds spent in the OPENNING state, summed from Time.deltaTime while the device is online.
    /// It is reset to 0 whenever the door reads OPENED or CLOSED.
    /// </summary>
    private float runningtime;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        openSilo.AddListener(OnOpenSilo);
        closeSilo.AddListener(OnCloseSilo);
    }
    private void OnCloseSilo()
    {
        // The close button sends argument 1 and the open button sends 0.
        GMWidget.SendGMComment("-silo {0} 1", userid);
        Debug.Log($"-silo {userid} 0");
    }
    private void OnOpenSilo()
    {
        GMWidget.SendGMComment("-silo {0} 0", userid);
        Debug.Log($"-silo {userid} 1");
    }
    private void Update()
    {
        UpdateConnection();
        UpdateState();
        UpdateFloorState();
        UpdateCoolDown();
        UpdateErrorCode();
        UpdateDoorCloseCountDown();
        UpdateError();
    }
    private void UpdateRunningTime()
    {
    }
    private void UpdateDoorCloseCountDown()
    {
        m_doorclosecountdown = (int)m_data.siloDevStatus[userid].countdown_time;
        DoorCloseCountDown.text = m_doorclosecountdown.ToString();
    }
    private void UpdateErrorCode()
    {
        m_error = m_data.siloDevStatus[userid].silo_error_code;
        // Any code other than SILO_NORMAL and SILO_ERROR1 shows 异常2. UpdateError later in the
        // frame replaces the text with 异常 for any non-normal code while the device is online.
        if(m_error == (int)SiloCode.SILO_NORMAL)
        {
            ErrorCode.text = "正常";
        }
        else if (m_error == (int)SiloCode.SILO_ERROR1)
        {
            ErrorCode.text = "异常1";
        }
        else
        {
            ErrorCode.text = "异常2";
        }
    }
    private void UpdateCoolDown()
    {
        cooldown = (int)(m_data.siloDevStatus[userid].silo_cooldown);
        LabelCoolDown.text = cooldown.ToString();
    }
    private void UpdateConnection()
    {
        m_connect = m_data.siloDevStatus[userid].online;
        //设置连接状态
        if (m_connect == (int)NetConnect.ON_LINE)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            // Shows the offline state and reports an empty message for this silo's env id.
            ClearUIData();
        }
    }
    private void UpdateState()
    {
        m_state = m_data.siloDevStatus[userid].door_status;
        if (m_state == (int)SiloState.OPENED)
        {
            state.text = "已打开";
            runningtime = 0;
        }
        if (m_state == (int)SiloState.CLOSED)
        {
            state.text = "已闭合";
            runningtime = 0;
        }
        // The timer advances only while the door is opening and the device is online. After 3.4 s
        // the label reads "运行中（3)".
        if (m_state == (int)SiloState.OPENNING && m_connect == (int)NetConnect.ON_LINE)
        {
            runningtime += Time.deltaTime;
            state.text = "运行中（" + (int)runningtime + ")";

        }
        // The open count is refreshed every frame, whatever the door state.
        OpenTime.text = "次数:" + m_data.siloDevStatus[userid].opened_time_count;
    }
    private void UpdateFloorState()
    {
        m_floor_state = m_data.siloDevStatus[userid].floor_status;
        if (m_floor_state == (int)FloorState.GET_OUT)
        {
            floorState.text = "拉出";
        }
        if (m_floor_state == (int)FloorState.PUT_BACK)
        {
            floorState.text = "推回";
        }
    }
    private void ClearUIData()
    {
       state.text = "离线";
       EnvWidget.AddError(GetEnvId(), string.Empty);
    }
    private byte GetEnvId()
    {
        if (userid == 1)
        {
            return (byte)EnvErrorEnum.SILO_DEV1;
        }
        if (userid == 2)
        {
            return (byte)EnvErrorEnum.SILO_DEV2;
        }
        return 0;
    }
    private void UpdateError()
    {
        // While offline, this method returns early, so hasSiloException keeps the value it was
        // last given.
        if(m_connect != (int)NetConnect.ON_LINE)
        {
            return;
        }
        m_error = m_data.siloDevStatus[userid].silo_error_code;
        string stateMessage = string.Empty;
        // check error from pb
        if (m_error == (int)SiloCode.SILO_NORMAL)
        {

        }
        else
        {
            ErrorCode.text = "异常";
            stateMessage = "异常";
        }
        // A pulled-out floor both adds 拉出 to the message and sets the shared exception flag. Any
        // other floor state clears the flag.
        if (m_data.siloDevStatus[userid].floor_status == (int)FloorState.GET_OUT) {
            stateMessage += "拉出";
            m_data.hasSiloException[userid] = true;
        }
        else {
            m_data.hasSiloException[userid] = false;
        }

        // check error locally
        if (runningtime > 10 && m_state == (int)SiloState.OPENNING)
        {
            // A door still opening after more than 10 s is flagged locally as a gate fault. For
            // example, 11 s of opening with a normal code and the floor pushed back gives "[Silo1:
            // 闸门故障 ]".
            stateMessage += " 闸门故障 ";
        }

        if (stateMessage != string.Empty)
        {
            // A non-empty message is wrapped in brackets with the device name. Otherwise an empty
            // message is reported.
            stateMessage = string.Format("[{0}:{1}]", envName, stateMessage);
            EnvWidget.AddError(GetEnvId(), stateMessage);
        }
        else
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
    }
}

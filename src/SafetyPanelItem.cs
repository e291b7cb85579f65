/*
 * Detail panel for one team's safety gear. Each frame it reads DataManager.safetyInfo[teamId] to
 * show a connection icon and state text for each lift and the flycat, plus a battery label and an
 * error line. Its six buttons send -safety commands for the lifts, the flycat or the whole set.
 * UpdateConnect must run before UpdateState, because UpdateState reads states only for devices the
 * cached connection bytes mark online. It checks no teamId range and reports nothing to EnvWidget.
 * The battery and error labels are rewritten only when their source values change.
 */
using UnityEngine;

public class SafetyPanelItem : MonoBehaviour
{
    //队伍id
    public int teamId;

    private DataManager m_data;

    public SpriteRenderer lift1Connect;
    public SpriteRenderer lift2Connect;
    public SpriteRenderer flycatConnect;

    public Sprite onlineSprite;
    public Sprite offlineSprite;

    public TMPro.TextMeshPro flycatLabel;

    public TMPro.TextMeshPro lift1State;
    public TMPro.TextMeshPro lift2State;
    public TMPro.TextMeshPro flycatState;

    public TMPro.TextMeshPro errorLabel;

    public ComplexBtn upliftBtn;
    public ComplexBtn downliftBtn;
    public ComplexBtn flycatResetBtn;
    public ComplexBtn flycatRecycleBtn;

    public ComplexBtn resetBtn;
    public ComplexBtn recycleBtn;

    private byte m_lift1Connect;
    private byte m_lift2Connect;
    private byte m_flycatConnect;

    private byte m_lift1State;
    private byte m_lift2State;
    private byte m_flycatState;

    //飞猫电量百分比
    private byte m_battery = 1;

    /// <summary>
    /// Last error bytes that were drawn. They start at 0, so errorLabel is first written only once
    /// some source byte differs from 0.
    /// </summary>
    private byte m_lift1Error;
    private byte m_lift2Error;
    private byte m_catError;

    
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        upliftBtn.AddListener(OnUpLift);
        downliftBtn.AddListener(OnDownLift);
        flycatResetBtn.AddListener(OnResetFlycat);
        flycatRecycleBtn.AddListener(OnRecycleFlycat);

        resetBtn.AddListener(OnResetEnv);
        recycleBtn.AddListener(OnRecycleEnv);
    }

    // Update is called once per frame
    void Update()
    {
        // The order matters: the connection bytes cached here decide which states UpdateState
        // refreshes in the same frame.
        UpdateConnect();
        UpdateState();
        UpdateError();
        UpdateFlycatBattery();
    }

    private void UpdateConnect()
    {
        m_lift1Connect = m_data.safetyInfo[teamId].lift1Connect;
        m_lift2Connect 
            = m_data.safetyInfo[teamId].lift2Connect;
        m_flycatConnect 
            = m_data.safetyInfo[teamId].flycatConnect;

        // An offline device gets the offline text and icon. An online device only gets its icon
        // here; its text comes from UpdateState.
        if (m_lift1Connect == (byte)NetConnect.OFF_LINE)
        {
            lift1State.text = "离线";
            lift1Connect.sprite = offlineSprite;
        }
        else
        {
            lift1Connect.sprite = onlineSprite;
        }

        if (m_lift2Connect == (byte)NetConnect.OFF_LINE)
        {
            lift2State.text = "离线";
            lift2Connect.sprite = offlineSprite;
        }
        else
        {
            lift2Connect.sprite = onlineSprite;
        }

        if (m_flycatConnect == (byte)NetConnect.OFF_LINE)
        {
            flycatState.text = "离线";
            flycatConnect.sprite = offlineSprite;
        }
        else
        {
            flycatConnect.sprite = onlineSprite;
        }
    }

    private void UpdateState()
    {
        if (m_lift1Connect != (byte)NetConnect.OFF_LINE)
        {
            m_lift1State = m_data.safetyInfo[teamId].lift1State;
            // States 0, 1 and 2 show running, high point and low point. Any other value keeps the
            // previous text.
            if (m_lift1State == 0)
            {
                lift1State.text = "运行中";
            }
            if (m_lift1State == 1)
            {
                lift1State.text = "高点";
            }
            if (m_lift1State == 2)
            {
                lift1State.text = "低点";
            }
        }


        if (m_lift2Connect != (byte)NetConnect.OFF_LINE)
        {
            m_lift2State = m_data.safetyInfo[teamId].lift2State;
            if (m_lift2State == 0)
            {
                lift2State.text = "运行中";
            }
            if (m_lift2State == 1)
            {
                lift2State.text = "高点";
            }
            if (m_lift2State == 2)
            {
                lift2State.text = "低点";
            }
        }


        if (m_flycatConnect != (byte)NetConnect.OFF_LINE)
        {
            m_flycatState = m_data.safetyInfo[teamId].flycatState;
            // Each flycat state is tested separately: 0 running, 1 reset, 2 shows 拉线盒, 3 recycled.
            // Any other value keeps the last text.
            if (m_flycatState == 0)
            {
                flycatState.text = "运行中";
            }
            if (m_flycatState == 3)
            {
                flycatState.text = "已回收";
            }
            if (m_flycatState == 1)
            {
                flycatState.text = "已复位";
            }
            if (m_flycatState == 2)
            {
                flycatState.text = "拉线盒";
            }
        }
    }

    private void UpdateFlycatBattery()
    {
        // The label is redrawn only when the battery value changes. Because m_battery starts at 1,
        // a first reading of 0% still triggers a draw, while a first reading of 1% matches and the
        // label keeps its prior text until the value changes.
        if (m_battery != m_data.safetyInfo[teamId].flycatBattery)
        {
            m_battery = m_data.safetyInfo[teamId].flycatBattery;
            Color batC = Color.white;

            // The whole label is tinted white at 15% or more, yellow below 15 and red below 10.
            // For example, 12% shows "飞猫（12%）" in yellow.
            if (m_battery < 15)
            {
                batC = Color.yellow;
            }

            if (m_battery < 10)
            {
            batC = Color.red;
            }

            string batCountStr = string.Format("飞猫（{0}%）", m_battery);
            flycatLabel.text = batCountStr;
            flycatLabel.color = batC;
        }
    }

    private void UpdateError()
    {
        // The message is rebuilt only when any of the three bytes differs from what was last
        // drawn. All three are then re-cached together.
        if (m_lift1Error != m_data.safetyInfo[teamId].lift1Error 
            || m_lift2Error != m_data.safetyInfo[teamId].lift2Error 
            || m_catError != m_data.safetyInfo[teamId].catError)
        {
            m_catError = m_data.safetyInfo[teamId].catError;
            m_lift1Error = m_data.safetyInfo[teamId].lift1Error;
            m_lift2Error = m_data.safetyInfo[teamId].lift2Error;

            string flycatError = string.Empty;
            string lift1Error = string.Empty;
            string lift2Error = string.Empty;
            
            if (m_catError == 0)
            {
                flycatError = string.Empty;
            }
            if (m_catError == 1)
            {
                flycatError = "飞猫：警告";
            }
            if (m_catError == 2)
            {
                flycatError = "飞猫：错误";
            }
            if (m_lift1Error == 0)
            {
                lift1Error = string.Empty;
            }
            if (m_lift1Error == 1)
            {
                lift1Error = "升降机1：电机堵转";
            }
            if (m_lift1Error == 2)
            {
                lift1Error = "升降机1：电机离线";
            }
            if (m_lift2Error == 0)
            {
                lift2Error = string.Empty;
            }
            if (m_lift2Error == 1)
            {
                lift2Error = "升降机2：电机堵转";
            }
            if (m_lift2Error == 2)
            {
                lift2Error = "升降机2：电机离线";
            }

            // The parts are always joined with single spaces, even when some are empty. With only
            // lift 2 failing, the text therefore begins with two spaces.
            errorLabel.text = flycatError + " " + lift1Error + " " + lift2Error;
        }
        
    }

    private void OnUpLift()
    {
        // Each button sends "-safety <team> <code>" with its own SafetyEnum value. The lift up and
        // down commands carry only the team, not a lift number.
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.LIFT_UP);
    }

    private void OnDownLift()
    {
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.LIFT_DOWN);
    }

    private void OnResetFlycat()
    {
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RESET_FLYCAT);
    }

    private void OnRecycleFlycat()
    {
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RECYCLE_FLYCAT);
    }

    private void OnResetEnv()
    {
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RESET_ENV);
    }

    private void OnRecycleEnv()
    { 
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RECYCLE_ENV);
    }
}

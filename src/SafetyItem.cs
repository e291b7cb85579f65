/*
 * Summary row for one team's safety gear: two lifts and a flycat. Every frame it reads
 * DataManager.safetyInfo[teamId], shows connection and state text, and reports one combined fault
 * line to EnvWidget under the team's safety env id. Update runs UpdateConnect, UpdateState and
 * UpdateError in that order. UpdateState relies on the connection bytes cached by UpdateConnect,
 * and the low-battery test in UpdateError reads the m_battery that UpdateState cached. The reset
 * and recycle buttons send -safety commands for the whole set.
 */
using UnityEngine;

public class SafetyItem : MonoBehaviour
{
    //队伍id
    public int teamId;
    /// <summary>
    /// Prefix of the reported fault line. With envName "Red", a lift 1 stall is reported as
    /// "Red:升降机1：电机堵转 ".
    /// </summary>
    public string envName;

    public SpriteRenderer connect;
    public Sprite onlineSprite;
    public Sprite offlineSprite;

    public TMPro.TextMeshPro lift1State;
    public TMPro.TextMeshPro lift2State;
    public TMPro.TextMeshPro flycatState;

    public ComplexBtn resetBtn;
    public ComplexBtn recycleBtn;

    private DataManager m_data;

    /// <summary>
    /// Cached each frame so that UpdateState can skip devices that are offline and leave their
    /// offline text in place.
    /// </summary>
    private byte m_lift1Connect;
    private byte m_lift2Connect;
    private byte m_flycatConnect;

    private byte m_lift1State;
    private byte m_lift2State;
    private byte m_flycatState;

    //飞猫电量百分比
    private byte m_battery;

    private byte m_lift1Error;
    private byte m_lift2Error;
    private byte m_catError;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        resetBtn.AddListener(OnResetEnv);
        recycleBtn.AddListener(OnRecycleEnv);
    }

    // Update is called once per frame
    void Update()
    {
        // Only teams 1 and 2 are handled. For any other teamId the row is left untouched and
        // safetyInfo is never indexed.
        if (teamId != 1 && teamId != 2)
        {
            return;
        }

        UpdateConnect();
        UpdateState();
        UpdateError();
    }

    private void UpdateConnect()
    {
        m_lift1Connect = m_data.safetyInfo[teamId].lift1Connect;
        m_lift2Connect
            = m_data.safetyInfo[teamId].lift2Connect;
        m_flycatConnect
            = m_data.safetyInfo[teamId].flycatConnect;

        // An offline device gets its red offline label here. Online devices are labelled by
        // UpdateState, which runs next in the same frame.
        if (m_lift1Connect == (byte)NetConnect.OFF_LINE)
        {
            lift1State.text = "升降机：<#FF0000FF>离线</color>";
        }

        if (m_lift2Connect == (byte)NetConnect.OFF_LINE)
        {
            lift2State.text = "升降机：<#FF0000FF>离线</color>";
        }

        if (m_flycatConnect == (byte)NetConnect.OFF_LINE)
        {
            flycatState.text = "飞猫：<#FF0000FF>离线</color>";
        }


        //设置连接状态
        if (m_lift1Connect == (byte)NetConnect.OFF_LINE
            && m_lift2Connect == (byte)NetConnect.OFF_LINE
            && m_flycatConnect == (byte)NetConnect.OFF_LINE)
        {
            // The row icon shows offline only when all three devices are offline; one device
            // online keeps it online. UpdateError still runs later in this frame and reports again
            // for the same env id from the stored error bytes.
            connect.sprite = offlineSprite;

            //清空错误信息
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
        else
        {
            connect.sprite = onlineSprite;
        }
    }

    private void UpdateState()
    {
        if (m_lift1Connect != (byte)NetConnect.OFF_LINE)
        {
            // States 0, 1 and 2 show running, high point and low point. Any other value leaves the
            // previous text unchanged.
            m_lift1State = m_data.safetyInfo[teamId].lift1State;
            if (m_lift1State == 0)
            {
                lift1State.text = "升降机：运行中";
            }
            if (m_lift1State == 1)
            {
                lift1State.text = "升降机：高点";
            }
            if (m_lift1State == 2)
            {
                lift1State.text = "升降机：低点";
            }
        }


        if (m_lift2Connect != (byte)NetConnect.OFF_LINE)
        {
            m_lift2State = m_data.safetyInfo[teamId].lift2State;
            if (m_lift2State == 0)
            {
                lift2State.text = "升降机：运行中";
            }
            if (m_lift2State == 1)
            {
                lift2State.text = "升降机：高点";
            }
            if (m_lift2State == 2)
            {
                lift2State.text = "升降机：低点";
            }
        }


        if (m_flycatConnect != (byte)NetConnect.OFF_LINE)
        {
            m_battery = m_data.safetyInfo[teamId].flycatBattery;
            m_flycatState = m_data.safetyInfo[teamId].flycatState;

            // Battery colour is white at 15% or more, yellow below 15 and red below 10. The red
            // test runs last, so at 8% the yellow string is replaced by the red one.
            string batteStr = string.Format("<#FFFFFFFF>({0}%)</color>", m_battery);
            if (m_battery < 15)
            {
                batteStr = string.Format("<#FFFF00FF>({0}%)</color>", m_battery);
            }

            if (m_battery < 10)
            {
                batteStr = string.Format("<#FF0000FF>({0}%)</color>", m_battery);
            }

            // Each flycat state is tested separately: 0 running, 1 reset, 2 shows 拉线盒, 3 recycled.
            // Any other value keeps the last text.
            if (m_flycatState == 0)
            {
                flycatState.text = string.Format("飞猫{0}：运行中", batteStr);
            }
            if (m_flycatState == 3)
            {
                flycatState.text = string.Format("飞猫{0}：已回收", batteStr);
            }
            if (m_flycatState == 1)
            {
                flycatState.text = string.Format("飞猫{0}：已复位", batteStr);
            }
            if (m_flycatState == 2)
            {
                flycatState.text = string.Format("飞猫{0}：拉线盒", batteStr);
            }
        }
    }

    private void UpdateError()
    {
        // Error bytes are read even for offline devices. For each device, 0 adds nothing, 1 and 2
        // add the text below, and other values also add nothing.
        m_catError = m_data.safetyInfo[teamId].catError;
        m_lift1Error = m_data.safetyInfo[teamId].lift1Error;
        m_lift2Error = m_data.safetyInfo[teamId].lift2Error;

        string flycatError = string.Empty;
        string lift1Error = string.Empty;
        string lift2Error = string.Empty;
        string battery = string.Empty;

        //飞猫错误
        if (m_catError == 0)
        {
            flycatError = string.Empty;
        }
        if (m_catError == 1)
        {
            flycatError = "飞猫：警告 ";
        }
        if (m_catError == 2)
        {
            flycatError = "飞猫：错误 ";
        }

        //升降机1错误
        if (m_lift1Error == 0)
        {
            lift1Error = string.Empty;
        }
        if (m_lift1Error == 1)
        {
            lift1Error = "升降机1：电机堵转 ";
        }
        if (m_lift1Error == 2)
        {
            lift1Error = "升降机1：电机离线 ";
        }
      
        //升降机2错误
        if (m_lift2Error == 0)
        {
            lift2Error = string.Empty;
        }
        if (m_lift2Error == 1)
        {
            lift2Error = "升降机2：电机堵转 ";
        }
        if (m_lift2Error == 2)
        {
            lift2Error = "升降机2：电机离线 ";
        }

        // Low battery is flagged at 10% or below, and only while the flycat is online. The value
        // checked is the m_battery cached by UpdateState earlier in this frame.
        if (m_battery <= 10 && m_data.safetyInfo[teamId].flycatConnect != (byte)NetConnect.OFF_LINE)
        {
            battery = "飞猫电量低";
        }

        // When all four parts are empty, an empty message is sent. Otherwise the parts are joined
        // after envName, and each part carries its own trailing space. For example, a flycat
        // warning with a 9% battery gives "Red:飞猫：警告 飞猫电量低".
        if (flycatError == string.Empty
            && lift1Error == string.Empty
            && lift2Error == string.Empty
            && battery == string.Empty)
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
        else
        {
            EnvWidget.AddError(GetEnvId(), 
                string.Format("{0}:{1}{2}{3}{4}"
            , envName, flycatError, lift1Error, lift2Error, battery));
        }
        
    }

    /// <summary>
    /// Team 1 maps to SAFETY_RED and team 2 to SAFETY_BLUE. Any other team returns 0, but Update
    /// never reaches this method for other teams.
    /// </summary>
    private byte GetEnvId()
    {
        if (teamId == 1)
        {
            return (byte)EnvErrorEnum.SAFETY_RED;
        }
        if (teamId == 2)
        {
            return (byte)EnvErrorEnum.SAFETY_BLUE;
        }
        return 0;
    }

    private void OnResetEnv()
    {
        // Sends "-safety <team> <code>" using the format overload of SendGMComment, with the
        // SafetyEnum value cast to a byte.
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RESET_ENV);
    }

    private void OnRecycleEnv()
    { 
        GMWidget.SendGMComment("-safety {0} {1}", teamId, (byte)SafetyEnum.RECYCLE_ENV);
    }
}

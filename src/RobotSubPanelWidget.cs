/*
 * Renders a detail panel for the robot chosen by RobotID, using the shared DataManager data. Each
 * frame, Update reads the robot's fields, compares them with cached copies and redraws only what
 * changed: the HP and experience bars, battery, three CircleWidget gauges, level, and grids of
 * module blocks coloured by online state. The module pass runs before the warning pass, so the
 * module-offline flag it computes is current when warnings are checked. The Check methods detect
 * transitions and add or remove one named warning tag per exception type. The buttons send GM
 * commands for this robot or close the panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RobotSubPanelWidget : MonoBehaviour
{
    DataManager m_data;
    SpritesManager m_spMgr;
    RobotManager m_robotMgr;
    public GameObject prefabModuleBlock;
    public GameObject prefabWarningTag;

    int m_robotType;
    int m_robotID;

    /// <summary>
    /// Cached copies of the last values drawn. Each Update step redraws only when the DataManager
    /// value differs from its copy.
    /// </summary>
    float m_curHp;
    float m_fixHp;
    int m_level;
    float m_curExp;
    float m_fixExp;
    float m_batteryPercent;
    float m_voltage;
    float m_curPower;
    float m_fixPower;
    float m_curSmallSpeed;
    float m_fixSmallSpeed;
    float m_curSmallHeat;
    float m_fixSmallHeat;

    /// <summary>
    /// Module counts and per-slot online flags as last seen. The array lengths cap how many slots
    /// are tracked: 3 LED bars, 8 armour, 3 shooter and 2 RFID.
    /// </summary>
    int m_ledbarNum;
    int m_strikeNum;
    int m_shooterNum;
    int m_rfidNum;
    int m_cameraNum;
    bool m_cameraOnline;
    int m_capNum;
    bool m_capOnline;
    int m_uwbNum;
    bool m_uwbOnline;
    bool[] m_ledbarOnline = new bool[3] { false, false, false };
    bool[] m_strikeOnline = new bool[8] { false, false, false, false, false, false, false, false };
    bool[] m_shooterOnline = new bool[3] { false, false, false };
    bool[] m_rfidOnline = new bool[2] { false, false };

    public FixLayout m_exceptionLayout;


    // 变化检测
    bool m_moduleOffline;
    bool m_uiClientOffline;
    bool m_uiWifiCollision;
    bool m_uiModuleOffline;
    bool m_uiWifiOffline;

    public TextMeshPro textID;
    public TextMeshPro textType;
    public SpriteRenderer spBackgorund;
    public Image imgBkHp;
    public Image imgSliderHp;
    public TextMeshPro textHp;
    public SpriteRenderer imgLevel;
    public GameObject SignalObj;
    public Image imgBkExp;
    public Image imgSliderExp;
    public TextMeshPro textExp;
    public SpriteRenderer spBattery;
    public TextMeshPro textBattery;
    public CircleWidget powerCircle;
    public CircleWidget shootSpeedCircle;
    public CircleWidget gunHeatCircle;
    public SpriteGrid buffGrid;
    public SpriteGrid ledbarGrid;
    public SpriteGrid shooterGrid;
    public SpriteGrid moduleGrid;
    public SpriteGrid[] amorGrid;

    public SpriteBtn btnKillRobot;
    public SpriteBtn btnReviveRobot;
    public SpriteBtn btnResetRobot;
    public SpriteBtn btnKickRobot;
    public SpriteBtn btnKickClient;
    public SpriteBtn btnReturn;

    /// <summary>
    /// Makes the first UpdateRobotBUFF call rebuild even when bBuffModify is false.
    /// </summary>
    bool bFirstStart = true;

    /// <summary>
    /// Buff icons indexed by buff id, so ids must lie in 0–29. Slot 0 stays empty because Addbuff
    /// ignores ids of 0 or below.
    /// </summary>
    GameObject[] m_buffArrys = new GameObject[30];


    public int RobotID
    {
        get
        {
            return m_robotID;
        }
        set
        {
            // Assigning the id immediately updates the id text and background and passes the id on
            // to the SignalWidget.
            m_robotID = value;
            UpdateRobotID(value);
        }
    }

    /// <summary>
    /// Caches the singletons and wires the buttons. The RobotID setter uses m_spMgr, so it depends
    /// on Awake having run first.
    /// </summary>
    private void Awake()
    {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
        m_robotMgr = RobotManager.Instance;

        btnKillRobot.AddListener(OnKillRobot);
        btnReviveRobot.AddListener((OnResurgenceRobot));
        btnResetRobot.AddListener(OnResetRobot);
        btnKickRobot.AddListener(OnKickRobot);
        btnKickClient.AddListener(OnKickClient);
        btnReturn.AddListener(OnReturn);
    }

    /// <summary>
    /// UpdateModules must run before UpdateExceptionWarning, because it computes m_moduleOffline,
    /// which the warning pass turns into a tag in the same frame.
    /// </summary>
    void Update()
    {
        UpdateUIByRobotId();
        UpdateRobotType();
        UpdateRobotHp();
        UpdateRobotExp();
        UpdateBattery();
        UpdatePower();
        UpdateShootSpeed();
        UpdateGunEnergy();

        UpdateRobotLevel();
        UpdateModules();

        UpdateExceptionWarning();
    }

    /// <summary>
    /// Removes spawned buff, module and warning objects through their containers.
    /// </summary>
    private void OnDestroy()
    {
        ClearAllBuff();
        ClearAllModule();
        ClearAllWarningMessage();
    }

    #region GM
    /// <summary>
    /// Each GM handler passes a command format and this panel's robot id to GMWidget.SendGMComment
    /// and logs the action.
    /// </summary>
    void OnKillRobot()
    {
        GMWidget.SendGMComment("-kill {0}", m_robotID);
        Debug.LogFormat("杀死{0}号机器人", m_robotID);
    }
    void OnResurgenceRobot()
    {
        GMWidget.SendGMComment("--relive {0}", m_robotID);
        Debug.LogFormat("复活{0}号机器人", m_robotID);
    }
    void OnResetRobot()
    {
        GMWidget.SendGMComment("-reset {0}", m_robotID);
        Debug.LogFormat("重置{0}号机器人", m_robotID);
    }
    void OnKickRobot()
    {
        GMWidget.SendGMComment("-kickrobot {0}", m_robotID);
        Debug.LogFormat("踢出{0}号机器人", m_robotID);
    }
    void OnKickClient()
    {
        GMWidget.SendGMComment("-kickclient {0}", m_robotID);
        Debug.LogFormat("{0}号机器人的客户端下线", m_robotID);
    }
    #endregion
    /// <summary>
    /// Closes the panel through PannelManager.
    /// </summary>
    void OnReturn()
    {
        Debug.Log("返回");
        PannelManager.DestroyPannel();
    }

    #region 数据更新检测
    /// <summary>
    /// Copies the armour count and all eight online flags into the cache and returns true if any
    /// differed. RefreshStrikeModules uses this to rebuild only on change.
    /// </summary>
    bool CheckStrike()
    {
        bool ret = false;

        if (m_strikeNum != m_data.robots[m_robotID].strikeNum)
        {
            m_strikeNum = m_data.robots[m_robotID].strikeNum;
            ret = true;
        }
        if (m_strikeOnline[0] != m_data.robots[m_robotID].strike0)
        {
            m_strikeOnline[0] = m_data.robots[m_robotID].strike0;
            ret = true;
        }
        if (m_strikeOnline[1] != m_data.robots[m_robotID].strike1)
        {
            m_strikeOnline[1] = m_data.robots[m_robotID].strike1;
            ret = true;
        }
        if (m_strikeOnline[2] != m_data.robots[m_robotID].strike2)
        {
            m_strikeOnline[2] = m_data.robots[m_robotID].strike2;
            ret = true;
        }
        if (m_strikeOnline[3] != m_data.robots[m_robotID].strike3)
        {
            m_strikeOnline[3] = m_data.robots[m_robotID].strike3;
            ret = true;
        }
        if (m_strikeOnline[4] != m_data.robots[m_robotID].strike4)
        {
            m_strikeOnline[4] = m_data.robots[m_robotID].strike4;
            ret = true;
        }
        if (m_strikeOnline[5] != m_data.robots[m_robotID].strike5)
        {
            m_strikeOnline[5] = m_data.robots[m_robotID].strike5;
            ret = true;
        }
        if (m_strikeOnline[6] != m_data.robots[m_robotID].strike6)
        {
            m_strikeOnline[6] = m_data.robots[m_robotID].strike6;
            ret = true;
        }
        if (m_strikeOnline[7] != m_data.robots[m_robotID].strike7)
        {
            m_strikeOnline[7] = m_data.robots[m_robotID].strike7;
            ret = true;
        }
        return ret;
    }
    bool CheckShooter()
    {
        bool ret = false;
        // The shooter count is the sum of the small and big detector counts.
        if (m_shooterNum != m_data.robots[m_robotID].smallShooterDetectNum + m_data.robots[m_robotID].bigShooterDetectNum)
        {
            m_shooterNum = m_data.robots[m_robotID].smallShooterDetectNum + m_data.robots[m_robotID].bigShooterDetectNum;
            ret = true;
        }
        if (m_shooterOnline[0] != m_data.robots[m_robotID].smallshooterDetect0)
        {
            m_shooterOnline[0] = m_data.robots[m_robotID].smallshooterDetect0;
            ret = true;
        }
        // 没有大枪管时，第二个测速模块是第二个小枪管
        bool second = m_data.robots[m_robotID].bigShooterDetectNum > 0 ? m_data.robots[m_robotID].bigshooterDetect : m_data.robots[m_robotID].smallshooterDetect1;
        if (m_shooterOnline[1] != second)
        {
            m_shooterOnline[1] = second;
            ret = true;
        }
        // With a big detector present, slot 1 shows it and slot 2 shows small detector 1. For
        // example, 2 small plus 1 big gives three blocks: small 0, big, small 1.
        if (m_shooterOnline[2] != m_data.robots[m_robotID].smallshooterDetect1)
        {
            m_shooterOnline[2] = m_data.robots[m_robotID].smallshooterDetect1;
            ret = true;
        }
        return ret;
    }
    bool CheckRFID()
    {
        bool ret = false;
        if (m_rfidNum != m_data.robots[m_robotID].rfidNum)
        {
            m_rfidNum = m_data.robots[m_robotID].rfidNum;
            ret = true;
        }
        if (m_rfidOnline[0] != m_data.robots[m_robotID].rfid0)
        {
            m_rfidOnline[0] = m_data.robots[m_robotID].rfid0;
            ret = true;
        }
        if (m_rfidOnline[1] != m_data.robots[m_robotID].rfid1)
        {
            m_rfidOnline[1] = m_data.robots[m_robotID].rfid1;
            ret = true;
        }

        return ret;
    }
    /// <summary>
    /// Same change-detect pattern for LED bars, reading the bloodNum and blood0–2 fields.
    /// </summary>
    bool CheckLedBar()
    {
        bool ret = false;
        if (m_ledbarNum != m_data.robots[m_robotID].bloodNum)
        {
            m_ledbarNum = m_data.robots[m_robotID].bloodNum;
            ret = true;
        }
        if (m_ledbarOnline[0] != m_data.robots[m_robotID].blood0)
        {
            m_ledbarOnline[0] = m_data.robots[m_robotID].blood0;
            ret = true;
        }
        if (m_ledbarOnline[1] != m_data.robots[m_robotID].blood1)
        {
            m_ledbarOnline[1] = m_data.robots[m_robotID].blood1;
            ret = true;
        }
        if (m_ledbarOnline[2] != m_data.robots[m_robotID].blood2)
        {
            m_ledbarOnline[2] = m_data.robots[m_robotID].blood2;
            ret = true;
        }
        return ret;
    }
    bool CheckUWB()
    {
        bool ret = false;
        if (m_uwbNum != m_data.robots[m_robotID].uwbNum)
        {
            m_uwbNum = m_data.robots[m_robotID].uwbNum;
            ret = true;
        }
        if (m_uwbOnline != m_data.robots[m_robotID].uwb)
        {
            m_uwbOnline = m_data.robots[m_robotID].uwb;
            ret = true;
        }
        return ret;
    }
    bool CheckCamera()
    {
        bool ret = false;

        // Reads through the RobotID property, which returns m_robotID.
        if (m_cameraNum != m_data.robots[RobotID].cameraNum)
        {
            m_cameraNum = m_data.robots[RobotID].cameraNum;
            ret = true;
        }
        if (m_cameraOnline != m_data.robots[RobotID].camera)
        {
            m_cameraOnline = m_data.robots[RobotID].camera;
            ret = true;
        }
        return ret;
    }
    bool CheckCAP()
    {
        bool ret = false;

        if (m_capNum != m_data.robots[RobotID].capNum)
        {
            m_capNum = m_data.robots[RobotID].capNum;
            ret = true;
        }
        if (m_capOnline != m_data.robots[RobotID].cap)
        {
            m_capOnline = m_data.robots[RobotID].cap;
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Returns true only when the state flips: to offline when connState becomes false, and back
    /// when it becomes true. m_uiWifiOffline then tells UpdateExceptionWarning whether to add or
    /// remove the tag.
    /// </summary>
    bool CheckExceptionWifiOffline()
    {
        bool ret = false;
        if (m_uiWifiOffline == false && m_data.robots[m_robotID].robotStatus.connState == false)
        {
            m_uiWifiOffline = true;
            ret = true;
        }
        else if (m_uiWifiOffline == true && m_data.robots[m_robotID].robotStatus.connState == true)
        {
            m_uiWifiOffline = false;
            ret = true;
        }
        return ret;
    }
    bool CheckExceptionWifiCollision()
    {
        bool ret = false;
        // Same transition logic for an id conflict, reported as a Wifi conflict.
        if (m_uiWifiCollision == false && m_data.robots[m_robotID].robotStatus.idConflict == true)
        {
            m_uiWifiCollision = true;
            ret = true;
        }
        else if (m_uiWifiCollision == true && m_data.robots[m_robotID].robotStatus.idConflict == false)
        {
            m_uiWifiCollision = false;
            ret = true;
        }
        return ret;
    }
    bool CheckExceptionClient()
    {
        // Robot type 0x80, shown as BASE, and type 0x04 never report a client transition.
        if (m_robotType == 0x80 || m_robotType == 0x04)
        {
            return false;
        }

        bool ret = false;
        // A clientStatusData of 0 marks the client offline and 1 marks it online. Any other value
        // leaves the flag unchanged.
        if (m_uiClientOffline == false && m_data.robots[m_robotID].clientStatusData == 0)
        {
            m_uiClientOffline = true;
            ret = true;
        }
        else if (m_uiClientOffline == true && m_data.robots[m_robotID].clientStatusData == 1)
        {
            m_uiClientOffline = false;
            ret = true;
        }
        return ret;
    }
    /// <summary>
    /// Detects transitions in the combined flag from UpdateModules instead of a DataManager field.
    /// </summary>
    bool CheckExceptionModuleOffline()
    {
        bool ret = false;
        if (m_uiModuleOffline == false && m_moduleOffline == true)
        {
            m_uiModuleOffline = true;
            ret = true;
        }
        else if (m_uiModuleOffline == true && m_moduleOffline == false)
        {
            m_uiModuleOffline = false;
            ret = true;
        }
        return ret;
    }
    #endregion

    #region 更新处理
    private void UpdateRobotID(int robotID)
    {
        string strid = string.Empty;
        // Ids 1–10 become R plus the id, and 101–110 become B plus the id minus 100 (103 gives
        // B3), each with its own frame sprite. Any other id shows empty text and keeps the
        // background.
        if (robotID >= 1 && robotID <= 10)
        {
            strid = "R" + robotID;
            spBackgorund.sprite = m_spMgr.GetSprite("panel_frame8");
        }
        else if (robotID >= 101 && robotID <= 110)
        {
            strid = "B" + (robotID - 100);
            spBackgorund.sprite = m_spMgr.GetSprite("panel_frame7");
        }
        textID.text = strid;
        SignalObj.GetComponent<SignalWidget>().RobotID = m_robotID;
    }
    /// <summary>
    /// Runs every frame and reassigns the sprites. For 101–110, the HP background is mirrored on x
    /// and the fill starts from the right, so the bar empties toward the side opposite to the 1–10
    /// layout.
    /// </summary>
    private void UpdateUIByRobotId()
    {
        if (m_robotID >= 1 && m_robotID <= 10)
        {
            spBackgorund.sprite = m_spMgr.GetSprite("panel_frame8");
            imgBkHp.sprite = m_spMgr.GetSprite("robot_hpbar_red_none");
            imgSliderHp.sprite = m_spMgr.GetSprite("robot_hpbar_red_full");
        }
        else if (m_robotID >= 101 && m_robotID <= 110)
        {
            spBackgorund.sprite = m_spMgr.GetSprite("panel_frame7");
            imgBkHp.sprite = m_spMgr.GetSprite("robot_hpbar_blue_none");
            imgBkHp.transform.localScale = new Vector3(-1, 1, 1);
            imgSliderHp.sprite = m_spMgr.GetSprite("robot_hpbar_blue_full");
            imgSliderHp.fillOrigin = (int)Image.OriginHorizontal.Right;
        }
    }
    private void UpdateRobotType()
    {
        // m_robotType starts at 0, so a robot of type 0 never sets the text here. Type 0x80 shows
        // BASE; every other type indexes RobotType.RobotTypeDesciption.
        if (m_robotType != m_data.robots[m_robotID].type)
        {
            m_robotType = m_data.robots[m_robotID].type;
            if (m_robotType == 0x80)
            {
                textType.text = "BASE";
            }
            else
            {
                textType.text = RobotType.RobotTypeDesciption[m_robotType];
            }
        }
    }
    private void UpdateRobotHp()
    {
        if (m_fixHp != m_data.robots[m_robotID].fixHp || m_curHp != m_data.robots[m_robotID].curhp)
        {
            m_fixHp = m_data.robots[m_robotID].fixHp;
            m_curHp = m_data.robots[m_robotID].curhp;
            // When fixHp is zero, a zero curHp empties the bar and a nonzero curHp leaves the fill
            // as it was. The text always shows the raw values, for example 150/600.
            if (m_fixHp != 0)
                imgSliderHp.fillAmount = m_curHp / m_fixHp;
            else if (m_curHp == 0)
                imgSliderHp.fillAmount = 0f;
            textHp.text = string.Format("{0}/{1}", m_curHp, m_fixHp);
        }
    }
    private void UpdateRobotLevel()
    {
        if (m_level != m_data.robots[m_robotID].level)
        {
            m_level = m_data.robots[m_robotID].level;
            imgLevel.sprite = m_spMgr.GetSprite("robot_LV" + m_level);
        }
    }
    private void UpdateRobotExp()
    {
        if (m_data.robots[m_robotID].curExp == m_curExp 
            && m_data.robots[m_robotID].fixExpUpgradeNeed == m_fixExp)
            return;

        m_curExp = m_data.robots[m_robotID].curExp;
        m_fixExp = m_data.robots[m_robotID].fixExpUpgradeNeed;
         
        // A zero requirement empties the bar and returns before the text is written, so the text
        // keeps its previous value. A value of -1 empties the bar but still prints the numbers.
        // Otherwise the fill is cur/fix: 30 of 120 gives 0.25 and the text 30.0/120.0.
        if (m_fixExp == 0)
        {
            imgSliderExp.fillAmount = 0f;
            return;
        }

        if (m_fixExp == -1)
        {
            imgSliderExp.fillAmount = 0f;
        }
        else
        {
            imgSliderExp.fillAmount = m_curExp / m_fixExp;
        }

        textExp.text = string.Format("{0:N1}/{1:N1}", m_curExp, m_fixExp);
    }
    private void UpdateBattery()
    {
        if (m_voltage != m_data.robots[m_robotID].voltage)
        {
            m_voltage = m_data.robots[m_robotID].voltage;
            // Maps readings from 19–25 linearly onto 0–1 and then clamps. For example, 22 gives
            // 0.5, the text 50% and the per050 sprite, because each band includes its upper bound.
            // 23.5 gives 0.75 and per075. Any reading at or below 19 gives 0% and per000.
            m_batteryPercent = (m_voltage - 19) / (25 - 19);
            if (m_batteryPercent < 0)
                m_batteryPercent = 0;
            if (m_batteryPercent > 1)
                m_batteryPercent = 1;
            textBattery.text = string.Empty + Mathf.CeilToInt(m_batteryPercent * 100) + "%";

            if (m_batteryPercent <= 0)
            {
                spBattery.sprite = m_spMgr.GetSprite("robot_battery_per000");
            }
            else if (m_batteryPercent <= 0.25)
            {
                spBattery.sprite = m_spMgr.GetSprite("robot_battery_per025");
            }
            else if (m_batteryPercent <= 0.5)
            {
                spBattery.sprite = m_spMgr.GetSprite("robot_battery_per050");
            }
            else if (m_batteryPercent <= 0.75)
            {
                spBattery.sprite = m_spMgr.GetSprite("robot_battery_per075");
            }
            else
            {
                spBattery.sprite = m_spMgr.GetSprite("robot_battery_per100");
            }
        }
    }
    private void UpdatePower()
    {
        if (m_fixPower != m_data.robots[m_robotID].fixPower 
            || m_curPower != m_data.robots[m_robotID].curPower)
        {
            m_fixPower = m_data.robots[m_robotID].fixPower;
            m_curPower = m_data.robots[m_robotID].curPower;
            // All three gauges are passed status 0, so they keep their team-coloured foreground.
            powerCircle.SetValue(m_curPower, m_fixPower, 0);
        }
    }
    private void UpdateShootSpeed()
    {
        // Only the first small shooter's current speed is shown, against fixSmallSpeed.
        if (m_fixSmallSpeed != m_data.robots[m_robotID].fixSmallSpeed
            || m_curSmallSpeed != m_data.robots[m_robotID].smallShooters[0].curSmallSpeed)
        {
            m_fixSmallSpeed = m_data.robots[m_robotID].fixSmallSpeed;
            m_curSmallSpeed = m_data.robots[m_robotID].smallShooters[0].curSmallSpeed;
            shootSpeedCircle.SetValue(m_curSmallSpeed, m_fixSmallSpeed, 0);
        }
    }
    private void UpdateGunEnergy()
    {
        // Heat also comes only from the first small shooter, against fixSmallHeatEnergy.
        if (m_fixSmallHeat != m_data.robots[m_robotID].fixSmallHeatEnergy
            || m_curSmallHeat != m_data.robots[m_robotID].smallShooters[0].curSmallHeatEnergy)
        {
            m_fixSmallHeat = m_data.robots[m_robotID].fixSmallHeatEnergy;
            m_curSmallHeat = m_data.robots[m_robotID].smallShooters[0].curSmallHeatEnergy;
            gunHeatCircle.SetValue(m_curSmallHeat, m_fixSmallHeat, 0);
        }
    }

    private void UpdateModules()
    {
        // Each Refresh rebuilds its grid only when its Check reports a change, and it may set
        // m_moduleOffline. The expression below then recomputes the flag from the caches every
        // frame, so that expression alone decides its final value.
        RefreshStrikeModules();
        RefreshOtherModules();
        RefreshLedBarModules();
        RefreshShooterModules();
        // 每帧按当前状态判断是否有模块离线
        m_moduleOffline = IsAnyOffline(m_strikeOnline, m_strikeNum) || IsAnyOffline(m_shooterOnline, m_shooterNum)
            || IsAnyOffline(m_ledbarOnline, m_ledbarNum) || IsAnyOffline(m_rfidOnline, m_rfidNum)
            || (m_cameraNum > 0 && !m_cameraOnline) || (m_capNum > 0 && !m_capOnline) || (m_uwbNum > 0 && !m_uwbOnline);
    }
    /// <summary>
    /// Looks for a false among the first min(num, length) flags. For example, num 2 with {true,
    /// false, true} finds index 1 and returns true; num 0 returns false.
    /// </summary>
    static bool IsAnyOffline(bool[] online, int num)
    {
        return System.Array.IndexOf(online, false, 0, System.Math.Min(num, online.Length)) >= 0;
    }
    /// <summary>
    /// Rebuilds the buff icons when the robot's bBuffModify flag is set, or on the first call. It
    /// clears that flag, removes every icon, then adds one icon per id in buffIdList.
    /// </summary>
    private void UpdateRobotBUFF()
    {
        if (!m_data.robots[RobotID].bBuffModify && !bFirstStart)
            return;
        if (bFirstStart) bFirstStart = false;

        RobotData robot = m_data.robots[RobotID];
        robot.bBuffModify = false;

        ClearAllBuff();

        int count = robot.buffIdList.Count;
        List<int> tempList = robot.buffIdList;
        for (int i = 0; i < count; i++)
        {
            Addbuff(tempList[i]);
        }
    }
    /// <summary>
    /// Tag types are 1 Wifi offline, 2 module offline, 3 Wifi conflict and 4 client offline. A tag
    /// is added or removed only when its Check reports a change, so adds alternate with removes and
    /// frames do not stack duplicates.
    /// </summary>
    private void UpdateExceptionWarning()
    {
        if (CheckExceptionWifiOffline())
        {
            if (m_uiWifiOffline == true)
            {
                AddExceptionMessage(1);
            }
            else
            {
                RemoveExceptionMessage(1);
            }
        }
        if (CheckExceptionModuleOffline())
        {
            if (m_uiModuleOffline == true)
            {
                AddExceptionMessage(2);
            }
            else
            {
                RemoveExceptionMessage(2);
            }
        }
        if (CheckExceptionWifiCollision())
        {
            if (m_uiWifiCollision == true)
            {
                AddExceptionMessage(3);
            }
            else
            {
                RemoveExceptionMessage(3);
            }
        }
        if (CheckExceptionClient())
        {
            if (m_uiClientOffline == true)
            {
                AddExceptionMessage(4);
            }
            else
            {
                RemoveExceptionMessage(4);
            }
        }

    }

    #endregion 

    #region 硬件模块显示
    /// <summary>
    /// Instantiates one labelled block under the given parent: green when online, red otherwise.
    /// </summary>
    GameObject CreateModule(string module_name, Transform parrent_transform, bool online)
    {
        GameObject go = Instantiate(prefabModuleBlock, parrent_transform);
        RobotModuleBlock rmb = go.GetComponent<RobotModuleBlock>();
        if (online)
            rmb.setColor(ColorDef.Green);
        else
            rmb.setColor(ColorDef.Red);
        rmb.setText(module_name);

        return go;
    }

    void RefreshStrikeModules()
    {
        bool need_update = CheckStrike();
        if (!need_update)
            return;

        // Both grids are emptied first, so a smaller count leaves no stale blocks. Slots 0–3 then
        // go to amorGrid[0] and slots 4–7 to amorGrid[1].
        amorGrid[0].RemoveAllItem();
        amorGrid[1].RemoveAllItem();

        for (int i = 0; i < m_strikeNum; i++)
        {
            if (!m_strikeOnline[i])
            {
                m_moduleOffline = true;
            }
            GameObject moduleItem;
            if (i >= 0 && i < 4)
            {
                moduleItem = CreateModule("装甲模块" + i, amorGrid[0].transform, m_strikeOnline[i]);
                amorGrid[0].AddItem(moduleItem);
            }
            else if (i >= 4 && i < 8)
            {
                moduleItem = CreateModule("装甲模块" + i, amorGrid[1].transform, m_strikeOnline[i]);
                amorGrid[1].AddItem(moduleItem);
            }

        }
    }
    void RefreshShooterModules()
    {
        bool need_update = CheckShooter();
        if (!need_update)
            return;

        shooterGrid.RemoveAllItem();
        for (int i = 0; i < m_shooterNum; i++)
        {
            if (!m_shooterOnline[i])
            {
                m_moduleOffline = true;
            }
            // Blocks are labelled with their slot index, from 0 to the count minus one.
            GameObject moduleItem = CreateModule("测速模块" + i, shooterGrid.transform, m_shooterOnline[i]);
            shooterGrid.AddItem(moduleItem);
        }
    }
    void RefreshLedBarModules()
    {
        bool need_update = CheckLedBar();
        if (!need_update)
            return;

        ledbarGrid.RemoveAllItem();
        for (int i = 0; i < m_ledbarNum; i++)
        {
            if (!m_ledbarOnline[i])
            {
                m_moduleOffline = true;
            }
            GameObject moduleItem = CreateModule("灯条模块" + i, ledbarGrid.transform, m_ledbarOnline[i]);
            ledbarGrid.AddItem(moduleItem);
        }
    }
    void RefreshOtherModules()
    {
        // All four Checks run before their results are combined, so every cache is updated even
        // when an earlier Check has already reported a change.
        bool rfid_change = CheckRFID();
        bool camera_change = CheckCamera();
        bool uwb_change = CheckUWB();
        bool cap_change = CheckCAP();
        bool need_update = rfid_change || camera_change || uwb_change || cap_change;
        if (!need_update)
            return;



        moduleGrid.RemoveAllItem();

        GameObject moduleItem;
        // Camera, cap and UWB blocks appear only when their count is positive. One block per RFID
        // slot follows them.
        if (m_cameraNum > 0)
        {
            moduleItem = CreateModule("图传模块", moduleGrid.transform, m_cameraOnline);
            moduleGrid.AddItem(moduleItem);
            if (!m_cameraOnline)
            {
                m_moduleOffline = true;
            }
        }
        if (m_capNum > 0)
        {
            moduleItem = CreateModule("电容模块", moduleGrid.transform, m_capOnline);
            moduleGrid.AddItem(moduleItem);
            if (!m_capOnline)
            {
                m_moduleOffline = true;
            }
        }
        if (m_uwbNum > 0)
        {
            moduleItem = CreateModule("定位模块", moduleGrid.transform, m_uwbOnline);
            moduleGrid.AddItem(moduleItem);
            if (!m_uwbOnline)
            {
                m_moduleOffline = true;
            }
        }
        for (int i = 0; i < m_rfidNum; i++)
        {
            moduleItem = CreateModule("RFID" + i, moduleGrid.transform, m_rfidOnline[i]);
            moduleGrid.AddItem(moduleItem);
            if (!m_rfidOnline[i])
            {
                m_moduleOffline = true;
            }
        }


    }
    void ClearAllModule()
    {
        ledbarGrid.RemoveAllItem();
        shooterGrid.RemoveAllItem();
        moduleGrid.RemoveAllItem();
        amorGrid[0].RemoveAllItem();
        amorGrid[1].RemoveAllItem();
    }

    #endregion
    #region buff
    public void Addbuff(int n)
    {
        // Ignores ids of 0 or below, and ids must be below 30, the size of m_buffArrys. A new
        // object is always created; any existing icon for the same id is removed from the grid
        // first, so each id shows at most one icon.
        if (n <= 0)
            return;

        GameObject buffObj= BuffFactory.Instance.CreateBuff(n, buffGrid.transform);

        // Places the icon on the PanelLayer sorting layer at order 3.
        buffObj.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("PanelLayer");
        buffObj.GetComponent<SpriteRenderer>().sortingOrder = 3;
        if (m_buffArrys[n] != null)
        {
            buffGrid.RemoveItemByRef(m_buffArrys[n]);
        }
        m_buffArrys[n] = buffObj;
        buffGrid.AddItem(buffObj);
    }

    public void RemoveBuffById(int buffid)
    {
        if (m_buffArrys[buffid] != null)
        {
            buffGrid.RemoveItemByRef(m_buffArrys[buffid]);
            m_buffArrys[buffid] = null;
        }
    }

    public void ClearAllBuff()
    {
        for (int i = 0; i < m_buffArrys.Length; i++)
        {
            if (m_buffArrys[i] == null)
                continue;
            buffGrid.RemoveItemByRef(m_buffArrys[i]);
            m_buffArrys[i] = null;
        }
    }

    #endregion

    public void AddExceptionMessage(int exceptionType)
    {
        // The object's name encodes the type, so RemoveExceptionMessage can find it by name. An
        // unknown type still adds a tag, with the prefab's own text.
        GameObject go = Instantiate(prefabWarningTag, m_exceptionLayout.transform);
        go.name = "ExceptionMessage" + exceptionType;
        switch (exceptionType)
        {
            case 1:
                go.GetComponentInChildren<TextMeshPro>().text = "Wifi离线";
                break;
            case 2:
                go.GetComponentInChildren<TextMeshPro>().text = "模块离线";
                break;
            case 3:
                go.GetComponentInChildren<TextMeshPro>().text = "Wifi冲突";
                break;
            case 4:
                go.GetComponentInChildren<TextMeshPro>().text = "客户端离线";
                break;
            default:
                break;
        }
        m_exceptionLayout.AddItem(go);
    }
    public void RemoveExceptionMessage(int exceptionType)
    {
        string goName = "ExceptionMessage" + exceptionType;
        m_exceptionLayout.RemoveItemByName(goName);
    }
    public void ClearAllWarningMessage()
    {
        m_exceptionLayout.RemoveAllItem();
    }
}

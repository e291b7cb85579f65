/*
 * Shows one robot's fault summary in a TextMeshPro label. Every 0.2 s, SyncExceptionData copies
 * the robot's status from DataManager.robots[RobotID] into private fields. UpdateExceptionBar then
 * builds a string of fault tags from those fields and shows it in yellow, or shows "Normal" in
 * light green. The name label is set once in Start from RobotID and isRedTeam. Any fault sets
 * DataManager.hasRobotException, which this class only ever sets to true.
 */
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RobotExceptionWidget : MonoBehaviour
{
    #region 字段
    /// <summary>
    /// Index into DataManager.robots and source of the name label. Red slots use 1–11 and blue
    /// slots 101–111, and 10 and 110 are labelled as bases.
    /// </summary>
    public int RobotID = 0;
    private int m_robotType = 0;
    public bool isRedTeam;
    public TextMeshPro textException;
    public TextMeshPro textName;
    private DataManager m_data;
    /// <summary>
    /// Accumulates frame time so the status is refreshed on a 0.2 s cadence instead of every frame.
    /// </summary>
    private float m_time = 0.0f;
    private bool bException;
    private bool m_wifi;
    private bool m_idconflict;
    private bool m_joinstate;
    private int m_client;
    private bool m_keymoduleOnline;
    private bool m_othermoduleOnline;

    private int m_ledNum;
    private int m_strikeNum;
    private int m_shootNum;
    private int m_rfidNum;
    private int m_cameraNum;
    private bool m_camera;
    private int m_capNum;
    private bool m_cap;
    private int m_uwbNum;
    private bool m_uwb;

    /// <summary>
    /// These fixed sizes bound the per-module flags: 3 lights, 10 armor plates, 3 shooter detectors
    /// and 2 RFID readers. The counts copied from robot data drive loops over these arrays, so the
    /// counts must not exceed the sizes.
    /// </summary>
    private readonly bool[] m_led = new bool[3];
    private readonly bool[] m_strike = new bool[10];
    private readonly bool[] m_shooter = new bool[3];
    private readonly bool[] m_hasshooter = new bool[3];
    private readonly bool[] m_rfid = new bool[2];

    #endregion 字段

    #region 构造函数

    public RobotExceptionWidget()
    { }

    #endregion 构造函数

    #region AddRuntimeMethods

    // Use this for initialization
    private void Start()
    {
        m_data = DataManager.Instance;
        InitSlotName();
    }

    // Update is called once per frame
    private void Update()
    {
        m_time += Time.deltaTime;
        if (m_time > 0.2f)
        {
            // Subtracting 0.2 instead of resetting keeps the cadence even. After a 0.5 s frame,
            // m_time drops to 0.3, so the next frame refreshes again, and there is never more than
            // one refresh per frame.
            m_time -= 0.2f;
            SyncExceptionData();
            UpdateExceptionBar();
        }
    }

    private void InitSlotName()
    {
        if (isRedTeam)
        {
            if (RobotID == 10)
            {
                textName.text = "【红基地】";
            }
            else
            {
                // For example, red RobotID 3 shows "【红3步】".
                textName.text = "【红" + RobotID +
                    GetNameByRobotID(RobotID) + "】";
            }
        }
        else
        {
            if (RobotID == 110)
            {
                textName.text = "【蓝基地】";
            }
            else
            {
                // 100 is subtracted so blue IDs show the same number as red: RobotID 103 shows
                // "【蓝3步】".
                textName.text = "【蓝" + (RobotID - 100) +
                    GetNameByRobotID(RobotID) + "】";
            }
        }
    }

    /// <summary>
    /// Maps a red ID and its blue counterpart (ID + 100) to the same one-character tag. IDs with no
    /// case, such as 10, give an empty string.
    /// </summary>
    public string GetNameByRobotID(int robotid)
    {
        string name = string.Empty;
        switch (robotid)
        {
            case 3:
            case 4:
            case 5:
            case 103:
            case 104:
            case 105:
                name = "步";
                break;

            case 1:
            case 101:
                name = "英";
                break;

            case 2:
            case 102:
                name = "工";
                break;

            case 6:
            case 106:
                name = "飞";
                break;

            case 7:
            case 107:
                name = "哨";
                break;

            case 8:
            case 108:
                name = "镖";
                break;

            case 9:
            case 109:
                name = "雷";
                break;

            case 11:
            case 111:
                name = "前";
                break;
        }
        return name;
    }
    public void OnDestroy()
    { }

    #endregion AddRuntimeMethods

    #region 逻辑

    private void SyncExceptionData()
    {
        // If the robot is missing, the fields keep their previous values. UpdateExceptionBar still
        // runs after this and shows that older state.
        if (m_data.robots[RobotID] == null)
        {
            return;
        }

        m_robotType = m_data.robots[RobotID].type;
        m_joinstate = m_data.robots[RobotID].robotStatus.joinState;
        m_idconflict = m_data.robots[RobotID].robotStatus.idConflict;
        m_wifi = m_data.robots[RobotID].robotStatus.connState;
        m_client = m_data.robots[RobotID].clientStatusData;

        m_strikeNum = m_data.robots[RobotID].strikeNum;
        m_strike[0] = m_data.robots[RobotID].strike0;
        m_strike[1] = m_data.robots[RobotID].strike1;
        m_strike[2] = m_data.robots[RobotID].strike2;
        m_strike[3] = m_data.robots[RobotID].strike3;
        m_strike[4] = m_data.robots[RobotID].strike4;
        m_strike[5] = m_data.robots[RobotID].strike5;
        m_strike[6] = m_data.robots[RobotID].strike6;
        m_strike[7] = m_data.robots[RobotID].strike7;
        m_strike[8] = m_data.robots[RobotID].strike8;
        m_strike[9] = m_data.robots[RobotID].strike9;

        m_shootNum = m_data.robots[RobotID].smallShooterDetectNum
                    + m_data.robots[RobotID].bigShooterDetectNum;
        // The slots line up with m_hasshooter: 0 is small detector 0, 1 is the big detector, and 2
        // is small detector 1.
        m_shooter[0] = m_data.robots[RobotID].smallshooterDetect0;
        m_shooter[1] = m_data.robots[RobotID].bigshooterDetect;
        m_shooter[2] = m_data.robots[RobotID].smallshooterDetect1;

        m_hasshooter[0] = m_data.robots[RobotID].hasshooterDetect0;
        m_hasshooter[1] = m_data.robots[RobotID].hasshooterDetect1;
        m_hasshooter[2] = m_data.robots[RobotID].hasshooterDetect2;

        m_rfidNum = m_data.robots[RobotID].rfidNum;
        m_rfid[0] = m_data.robots[RobotID].rfid0;
        m_rfid[1] = m_data.robots[RobotID].rfid1;
        m_cameraNum = m_data.robots[RobotID].cameraNum;
        m_camera = m_data.robots[RobotID].camera;
        m_capNum = m_data.robots[RobotID].capNum;
        m_cap = m_data.robots[RobotID].cap;
        m_uwbNum = m_data.robots[RobotID].uwbNum;
        m_uwb = m_data.robots[RobotID].uwb;

        m_ledNum = m_data.robots[RobotID].bloodNum;
        m_led[0] = m_data.robots[RobotID].blood0;
        m_led[1] = m_data.robots[RobotID].blood1;
        m_led[2] = m_data.robots[RobotID].blood2;
    }

    private void UpdateExceptionBar()
    {
        StringBuilder text = new StringBuilder();
        bException = false;
        if (m_client != 1)
        {
            // The Client tag applies only to these four robot types, and only when the client
            // status is anything other than 1.
            if (m_robotType == RobotType.SAPPER || m_robotType == RobotType.INFANTRY ||
                m_robotType == RobotType.HERO || m_robotType == RobotType.AIRPLANE)
            {
                text.Append("Client ");
                bException = true;
            }
        }

        {
            // Without WiFi, only the WiFi tag is added, because every later check sits in the else
            // branch.
            if (!m_wifi)
            {
                text.Append("WiFi ");
                bException = true;
            }
            else
            {
                if (m_idconflict)
                {
                    text.Append("ID_Conflict ");
                    bException = true;
                }

                bool bStrike = false;
                // Checks only the first strikeNum plates. With strikeNum 4 and plates 1 and 3
                // offline, this appends "Armor13 ".
                for (int i = 0; i < m_strikeNum; i++)
                {
                    if (!m_strike[i])
                    {
                        if (!bStrike)
                        {
                            text.Append("Armor");
                            bException = true;
                            bStrike = true;
                        }
                        text.Append(i);
                    }
                }
                if (bStrike)
                {
                    text.Append(" ");
                }

                //枪口速度错误
                bool speedError = false;
                // A shooter detector counts as failing only if the robot is fitted with it
                // (m_hasshooter) and it reports false. If only detector 0 fails, this appends
                // "Speed0 ".
                if (m_hasshooter[0] && !m_shooter[0]
                    || m_hasshooter[1] && !m_shooter[1]
                    || m_hasshooter[2] && !m_shooter[2])
                {
                    speedError = true;
                    text.Append("Speed");
                    if (m_hasshooter[0] && !m_shooter[0])
                    {
                        text.Append(0);
                    }

                    if (m_hasshooter[1] && !m_shooter[1])
                    {
                        text.Append(1);
                    }

                    if (m_hasshooter[2] && !m_shooter[2])
                    {
                        text.Append(2);
                    }
                    bException = true;
                }
                if (speedError)
                {
                    text.Append(" ");
                }

                bool bLEDOffline = false;
                // Uses the same pattern as armor over the first m_ledNum lights, for example
                // "Light2 ".
                for (int i = 0; i < m_ledNum; i++)
                {
                    if (!m_led[i])
                    {
                        if (!bLEDOffline)
                        {
                            text.Append("Light");
                            bException = true;
                            bLEDOffline = true;
                        }
                        text.Append(i);
                    }
                }
                if (bLEDOffline)
                {
                    text.Append(" ");
                }

                bool bRFID = false;
                for (int i = 0; i < m_rfidNum; i++)
                {
                    if (!m_rfid[i])
                    {
                        if (!bRFID)
                        {
                            text.Append("RFID");
                            bException = true;
                            bRFID = true;
                        }
                        text.Append(i);
                    }
                }
                if (bRFID)
                {
                    text.Append(" ");
                }

                // VTM, CAP and UWB are flagged only when the robot's data says it carries at least
                // one of that device.
                if (m_cameraNum > 0 && !m_camera)
                {
                    text.Append("VTM ");
                    bException = true;
                }

                if (m_capNum > 0 && !m_cap)
                {
                    text.Append("CAP ");
                    bException = true;
                }

                if (m_uwbNum > 0 && !m_uwb)
                {
                    // UWB has no trailing space, while the tags after it carry a leading space, so
                    // tags stay separated, as in "UWB ModuleState".
                    text.Append("UWB");
                    bException = true;
                }

                // m_wifi is always true in this branch. The tag appears when GetRobotError reports
                // a fitted module with a bad status code.
                if (m_wifi && !GetRobotError(RobotID))
                {
                    text.Append(" ModuleState");
                    bException = true;
                }

                // Outposts have a temperature check: ID 11 reads outpostDevStatus[1] and ID 111
                // reads outpostDevStatus[2].
                if (RobotID == 11)
                {
                    if (m_data.outpostDevStatus[1].temperature_warning == 1)
                    {
                        text.Append(" 高温报警");
                        bException = true;
                    }
                }
                else if (RobotID == 111)
                {
                    if (m_data.outpostDevStatus[2].temperature_warning == 1)
                    {
                        text.Append(" 高温报警");
                        bException = true;
                    }
                }
            }
        }

        if (bException)
        {
            textException.color = ColorDef.Yellow;
            textException.text = text.ToString();
            // The shared flag is only raised here. When this robot is back to normal, nothing in
            // this class lowers it.
            m_data.hasRobotException = true;
        }
        else
        {
            textException.color = ColorDef.LightGreen;
            textException.text = "Normal";
        }
    }

    /// <summary>
    /// Returns true, meaning no module error, when the robot or its moduleInfo is missing. It
    /// returns false at the first module whose status byte is neither 0 nor 255, counted only if
    /// the robot's counts say that module is fitted. For example, with rfidNum 1, a bad rfid1 is
    /// ignored but a bad rfid0 returns false.
    /// </summary>
    private bool GetRobotError(int robotid)
    {
        if (m_data.robots[robotid] == null)
        {
            return true;
        }
        if (m_data.robots[robotid].moduleInfo == null)
        {
            return true;
        }
        RobotData robot = m_data.robots[robotid];
        RobotOrginModuleStatus moduleinfo = m_data.robots[robotid].moduleInfo;
        // Power has no count condition, so a bad power code always returns false.
        if (moduleinfo.power != 0
            && moduleinfo.power != 255)
        {
            return false;
        }

        if (moduleinfo.rfid0 != 0
            && moduleinfo.rfid0 != 255
            && robot.rfidNum >= 1)
        {
            return false;
        }

        if (moduleinfo.rfid1 != 0
            && moduleinfo.rfid1 != 255
            && robot.rfidNum >= 2)
        {
            return false;
        }

        if (moduleinfo.camera != 0
            && moduleinfo.camera != 255
            && robot.cameraNum >= 1)
        {
            return false;
        }

        if (moduleinfo.cap != 0
            && moduleinfo.cap != 255
            && robot.capNum >= 1)
        {
            return false;
        }

        if (moduleinfo.blood0 != 0
            && moduleinfo.blood0 != 255
            && robot.bloodNum >= 1)
        {
            return false;
        }

        if (moduleinfo.blood1 != 0
            && moduleinfo.blood1 != 255
            && robot.bloodNum >= 2)
        {
            return false;
        }

        if (moduleinfo.shooterDetect0 != 0
            && moduleinfo.shooterDetect0 != 255
            && robot.smallShooterDetectNum >= 1)
        {
            return false;
        }

        if (moduleinfo.shooterDetect1 != 0
            && moduleinfo.shooterDetect1 != 255
            && robot.bigShooterDetectNum >= 1)
        {
            return false;
        }

        if (moduleinfo.shooterDetect2 != 0
            && moduleinfo.shooterDetect2 != 255
            && robot.smallShooterDetectNum >= 2)
        {
            return false;
        }

        // For UWB, 0xB7 is also accepted as a good code, alongside 0 and 255.
        if (moduleinfo.uwb != 0
            && moduleinfo.uwb != 255
            && moduleinfo.uwb != 0xB7
            && robot.uwbNum >= 1)
        {
            return false;
        }

        // The armor checks follow strikeNum: armorN is checked only when strikeNum is at least N +
        // 1.
        if (moduleinfo.armor0 != 0
            && moduleinfo.armor0 != 255
            && robot.strikeNum >= 1)
        {
            return false;
        }

        if (moduleinfo.armor1 != 0
            && moduleinfo.armor1 != 255
            && robot.strikeNum >= 2)
        {
            return false;
        }

        if (moduleinfo.armor2 != 0
            && moduleinfo.armor2 != 255
            && robot.strikeNum >= 3)
        {
            return false;
        }

        if (moduleinfo.armor3 != 0
            && moduleinfo.armor3 != 255
            && robot.strikeNum >= 4)
        {
            return false;
        }

        if (moduleinfo.armor4 != 0
            && moduleinfo.armor4 != 255
            && robot.strikeNum >= 5)
        {
            return false;
        }

        if (moduleinfo.armor5 != 0
            && moduleinfo.armor5 != 255
            && robot.strikeNum >= 6)
        {
            return false;
        }

        if (moduleinfo.armor6 != 0
            && moduleinfo.armor6 != 255
            && robot.strikeNum >= 7)
        {
            return false;
        }

        if (moduleinfo.armor7 != 0
            && moduleinfo.armor7 != 255
            && robot.strikeNum >= 8)
        {
            return false;
        }

        if (moduleinfo.armor8 != 0
            && moduleinfo.armor8 != 255
            && robot.strikeNum >= 9)
        {
            return false;
        }

        if (moduleinfo.armor9 != 0
            && moduleinfo.armor9 != 255
            && robot.strikeNum >= 10)
        {
            return false;
        }
        return true;
    }

    #endregion 逻辑
}

/*
 * Builds a rich-text list of module faults for robots with ids 1–11 and 101–111 from DataManager
 * and puts it on the info text. Update refreshes the list about once a second. Each robot
 * contributes at most one line, built by GetRobotErrorString. When no robot has anything to
 * report, a fixed green no-fault message is shown instead. A game progress notification also sets
 * that message directly, and the next refresh overwrites it.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class ExceptionPanel : MonoBehaviour
{
    public TextMeshPro info;

    private DataManager m_data;
    /// <summary>
    /// Seconds since the last refresh; UpdateInfo sets it back to 0, which keeps the refresh near
    /// one-second intervals.
    /// </summary>
    private float m_timing = 0;

    private void Start()
    {
        m_data = DataManager.Instance;
        UpdateInfo();
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }

    private void Update()
    {
        m_timing += Time.deltaTime;
        // The test is strictly greater than 1, so the first refresh from Update comes just after
        // one second of accumulated frame time.
        if (m_timing > 1)
        {
            UpdateInfo();
        }
    }

    void OnGameProgressNotify(GameProgressNotify notify)
    {
        // This replaces whatever faults were listed, but only until the next timed refresh
        // rebuilds the text from DataManager.
        info.text = string.Format("<#{0}>无异常</color>", "00FF00FF");
    }

    void UpdateInfo()
    {
        m_timing = 0;
        StringBuilder str = new StringBuilder();
        // Ids 1–11 get an "R" label.
        for (int i = 1; i <= 11; i++)
        {
            string result = GetRobotErrorString(i);

            // An empty result means the robot is skipped, so it adds no blank line.
            if (result == string.Empty)
            {
                continue;
            }
            str.Append(result + "\n");
        }
        // Ids 101–111 get a "B" label. The entries appear after all 1–11 entries, so that group
        // always comes first in the text.
        for (int i = 101; i <= 111; i++)
        {
            string result = GetRobotErrorString(i);

            if (result == string.Empty)
            {
                continue;
            }
            str.Append(result + "\n");
        }

        string allstr = str.ToString();

        // The text is empty only when every one of the 22 ids returned empty.
        if (string.IsNullOrEmpty(allstr))
        {
            info.text = string.Format("<#{0}>无异常</color>", "00FF00FF");
        }
        else
        {
            info.text = allstr;
        }





    }

    /// <summary>
    /// Returns empty for a null, module-less or disconnected robot. Otherwise it builds a side
    /// label followed by one colored entry per nonzero module code, but only for modules the robot
    /// is set up to have. Each entry's text comes from module_state_error_info, indexed by the
    /// code. For example, robot 103 whose only nonzero code is power = 5 yields the "B3:" label,
    /// then "Power：" and module_state_error_info[5].
    /// </summary>
    string GetRobotErrorString(int robotid)
    {
        // robots is indexed directly by robot id, so it must have slots up to 111.
        if (m_data.robots[robotid] == null)
        {
            return string.Empty;
        }


        if (m_data.robots[robotid].moduleInfo == null)
        {
            return string.Empty;
        }

        // A disconnected robot is left out even when its module info still holds nonzero codes.
        if (!m_data.robots[robotid].robotStatus.connState)
        {
            return string.Empty;
        }

        RobotData robot = m_data.robots[robotid];
        string lableStr = string.Empty;
        if (robotid >= 1 && robotid <= 11)
        {
            lableStr = string.Format("<#{0}>R{1}:</color>", "F06A6AFF", robotid);
        }
        if (robotid >= 101 && robotid <= 111)
        {
            // Blue ids are shown relative to 100, e.g. 107 becomes B7.
            lableStr = string.Format("<#{0}>B{1}:</color>", "6A81F0FF", robotid - 100);
        }

        StringBuilder str = new StringBuilder();
        str.Append(lableStr);
        RobotOrginModuleStatus status = m_data.robots[robotid].moduleInfo;
        if (status.power != 0)
        {
            str.Append(string.Format("<#{0}>Power：</color>", "FFFF00FF") + m_data.module_state_error_info[status.power] + " ");
        }

        // Numbered modules are gated by the robot's count. rfid1 is listed only when rfidNum is at
        // least 2, even if its code is nonzero.
        if (status.rfid0 != 0 && robot.rfidNum >= 1)
        {
            str.Append(string.Format("<#{0}>rfid0：</color>", "FFFF00FF") + m_data.module_state_error_info[status.rfid0] + " ");
        }


        if (status.rfid1 != 0 && robot.rfidNum >= 2)
        {
            str.Append(string.Format("<#{0}>rfid1：</color>", "FFFF00FF") + m_data.module_state_error_info[status.rfid1] + " ");
        }



        if (status.camera != 0 && robot.cameraNum >= 1)
        {
            str.Append(string.Format("<#{0}>camera：</color>", "FFFF00FF") + m_data.module_state_error_info[status.camera] + " ");
        }


        if (status.cap != 0 && robot.capNum >= 1)
        {
            str.Append(string.Format("<#{0}>cap：</color>", "FFFF00FF") + m_data.module_state_error_info[status.cap] + " ");
        }


        if (status.blood0 != 0 && robot.bloodNum >= 1)
        {
            str.Append(string.Format("<#{0}>blood0：</color>", "FFFF00FF") + m_data.module_state_error_info[status.blood0] + " ");
        }


        if (status.blood1 != 0 && robot.bloodNum >= 2)
        {
            str.Append(string.Format("<#{0}>blood1：</color>", "FFFF00FF") + m_data.module_state_error_info[status.blood1] + " ");
        }


        // The shooter detectors are gated by per-robot flags rather than by a count.
        if (status.shooterDetect0 != 0 && m_data.robots[robotid].hasshooterDetect0)
        {
            str.Append(string.Format("<#{0}>shooter0：</color>", "FFFF00FF") + m_data.module_state_error_info[status.shooterDetect0] + " ");
        }


        if (status.shooterDetect1 != 0 && m_data.robots[robotid].hasshooterDetect1)
        {
            str.Append(string.Format("<#{0}>shooter1：</color>", "FFFF00FF") + m_data.module_state_error_info[status.shooterDetect1] + " ");
        }


        if (status.shooterDetect2 != 0 && m_data.robots[robotid].hasshooterDetect2)
        {
            str.Append(string.Format("<#{0}>shooter2：</color>", "FFFF00FF") + m_data.module_state_error_info[status.shooterDetect2] + " ");
        }

        // A uwb code of 183 is never listed, just like 0.
        if (status.uwb != 0 && robot.uwbNum >= 1 && status.uwb != 183)
        {
            str.Append(string.Format("<#{0}>uwb：</color>", "FFFF00FF") + m_data.module_state_error_info[status.uwb] + " ");
        }


        // armorN is checked only when strikeNum is at least N+1. For example, strikeNum 4 lets
        // armor0–armor3 through and ignores armor4–armor9.
        if (status.armor0 != 0 && robot.strikeNum >= 1)
        {
            str.Append(string.Format("<#{0}>armor0：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor0] + " ");
        }


        if (status.armor1 != 0 && robot.strikeNum >= 2)
        {
            str.Append(string.Format("<#{0}>armor1：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor1] + " ");
        }

        if (status.armor2 != 0 && robot.strikeNum >= 3)
        {
            str.Append(string.Format("<#{0}>armor2：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor2] + " ");
        }

        if (status.armor3 != 0 && robot.strikeNum >= 4)
        {
            str.Append(string.Format("<#{0}>armor3：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor3] + " ");
        }

        if (status.armor4 != 0 && robot.strikeNum >= 5)
        {
            str.Append(string.Format("<#{0}>armor4：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor4] + " ");
        }

        if (status.armor5 != 0 && robot.strikeNum >= 6)
        {
            str.Append(string.Format("<#{0}>armor5：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor5] + " ");
        }

        if (status.armor6 != 0 && robot.strikeNum >= 7)
        {
            str.Append(string.Format("<#{0}>armor6：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor6] + " ");
        }

        if (status.armor7 != 0 && robot.strikeNum >= 8)
        {
            str.Append(string.Format("<#{0}>armor7：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor7] + " ");
        }
        if (status.armor8 != 0 && robot.strikeNum >= 9)
        {
            str.Append(string.Format("<#{0}>armor8：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor8] + " ");
        }

        if (status.armor9 != 0 && robot.strikeNum >= 10)
        {
            str.Append(string.Format("<#{0}>armor9：</color>", "FFFF00FF") + m_data.module_state_error_info[status.armor9] + " ");
        }

        string all = str.ToString();
        // If nothing was appended after the label, the robot has no fault to show and returns
        // empty.
        if (all == lableStr)
        {
            return string.Empty;
        }
        else
        {
            return all;
        }
    }


}

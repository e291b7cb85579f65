/*
 * Holds one lazily created shared instance with a 200-slot Robot_Item array, commented as keyed by
 * robot id.
 */
using UnityEngine;

public class RobotManager
{
    private DataManager m_data;

    /// <summary>
    /// 机甲id，队伍Item
    /// </summary>
    public Robot_Item[] robot_Items = new Robot_Item[200];

    private static RobotManager instance;
    public static RobotManager Instance
    {
        get
        {
            // Created on first access; construction also fetches DataManager.
            if (instance == null)
            {
                instance = new RobotManager();
            }
            return instance;
        }
    }

    private RobotManager()
    {
        m_data = DataManager.Instance;
    }
}

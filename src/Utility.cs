/*
 * Static helpers for the console: a login-state check, ending processes by name, turning Unix
 * seconds into a DateTime, mapping robot IDs to types, decoding GB2312 names and finding a buff on
 * a robot held by DataManager.
 */
using System;
public class Utility  {

    public Utility() { }
    public static bool IsConnectServer()
    {
        // Only the ScenceIsReady login state counts as connected; every other state returns false.
        if (DataManager.Instance.LoginStatus != (int)LoginStatus.ScenceIsReady)
        {
            return false;
        }
        
        return true;
    }
    public static void KillProcess(string processName)
    {
        System.Diagnostics.Process[] temp = System.Diagnostics.Process.GetProcesses();
        foreach (System.Diagnostics.Process p in temp)
        {
            // A process can exit or refuse access between being listed and being killed, so each
            // one is wrapped and failures are ignored to keep the loop going.
            try
            {
                if (p.HasExited == false)
                {
                    // ProcessName has no file extension and is compared exactly, so every running
                    // copy with that name is killed.
                    if (p.ProcessName == processName)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception)
            {
               
            }
        }
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        // The seconds are added to the Unix epoch with no time-zone conversion and an unspecified
        // kind; for example, 86400 gives exactly one day after the epoch.
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(d);
    }

    public static int GetRobottypeByRobotID(int robotid)
    {
        // Red robot n and blue robot 100 + n share a type, and any other ID leaves 0.
        int robotType = 0;
        switch (robotid)
        {
            case 1:
            case 101:
                robotType = Const.ROBOT_HERO;
                break;
            case 2:
            case 102:
                robotType = Const.ROBOT_ENGINEER;
                break;
            case 3:
            case 4:
            case 5:
            case 103:
            case 104:
            case 105:
                robotType = Const.ROBOT_INFANTRY;
                break;
            case 6:
            case 106:
                robotType = Const.ROBOT_DRONE;
                break;
            case 7:
            case 107:
                robotType = Const.ROBOT_SENTRY;
                break;
            case 8:
            case 108:
                robotType = Const.ROBOT_TANK;
                break;
            case 9:
            case 109:
                robotType = Const.ROBOT_DESTROYER;
                break;
            case 10:
            case 110:
                robotType = Const.RED_CUSTOMER;
                break;
            case 11:
            case 111:
                robotType = Const.ROBOT_FORTRESS;
                break;
        }

        return robotType;
    }

    public static string GetGB2312FromBase64(string str)
    {
        byte[] nameBuffer = Convert.FromBase64String(str);
        return System.Text.Encoding.GetEncoding("gb2312").GetString(nameBuffer);
    }

	public static BuffData GetBuffByRobotID(int robotId,int buffId)
	{
		// robotId indexes DataManager's robots array directly, and an out-of-range or empty slot
		// returns null.
		if(robotId<0 || robotId>=DataManager.Instance.robots.Length)
		{
			return null;
		}
		 RobotData robot=DataManager.Instance.robots[robotId];
		if(robot==null)
		{
			return null;
		}
		// Returns the first slot whose buff_tid matches, or null when the robot has no such buff.
		for(int i=0;i<robot.buffSlots.Count;i++)
		{
			if(robot.buffSlots[i].buff_tid==buffId)
			{
				return robot.buffSlots[i];
			}
		}
		return null;
	}
	
}

/*
 * Fixes the robot user IDs: red robots are 1–11 and blue robots 101–111, each with an exclusive
 * MAX bound, plus aliases for named roles that reuse slot numbers. SingleProcess stops a second
 * copy of the program by claiming a named system mutex as soon as the class is first used.
 */
using System;

public class RobotUserID
{
	public const int ROBOT0 = 0;

	public const int ROBOT_RED1 = 1;
	public const int ROBOT_RED2 = 2;
	public const int ROBOT_RED3 = 3;
	public const int ROBOT_RED4 = 4;
	public const int ROBOT_RED5 = 5;
	public const int ROBOT_RED6 = 6;
	public const int ROBOT_RED7 = 7;
	public const int ROBOT_RED8 = 8;
	public const int ROBOT_RED9 = 9;
	public const int ROBOT_RED10 = 10;
	public const int ROBOT_RED11 = 11;
	public const int ROBOT_REDMAX = 12;

	/// <summary>
	/// These aliases reuse slots 7, 6 and 10, so they are the same robots as ROBOT_RED7, ROBOT_RED6
	/// and ROBOT_RED10, not extra ones.
	/// </summary>
	public const int ROBOT_REDGUARD = 7;//前哨站
	public const int ROBOT_REDAIRPLANE = 6;//空中机器人
	public const int ROBOT_REDBASE = 10;//基地

	// 对方机器人 
	public const int ROBOT_BLUE1 =101;
	public const int ROBOT_BLUE2 =102;
	public const int ROBOT_BLUE3 =103;
	public const int ROBOT_BLUE4 =104;
	public const int ROBOT_BLUE5 =105;
	public const int ROBOT_BLUE6 =106;
	public const int ROBOT_BLUE7 =107;
	public const int ROBOT_BLUE8 =108;
	public const int ROBOT_BLUE9 =109;
	public const int ROBOT_BLUE10 =110;
	public const int ROBOT_BLUE11 =111;
	public const int ROBOT_BLUEMAX =112;

	public const int ROBOT_BLUEGUARD = 107;//前哨站
	public const int ROBOT_BLUEAIRPLANE = 106;//空中机器人
	public const int ROBOT_BLUEBASE = 110;//基地

	public const int ROBOT_MAX = 200;


}

public class SingleProcess
{
    /// <summary>
    /// The static instance is built on first use of the class, and building it runs the mutex
    /// check; keeping it in a static field keeps the mutex referenced for the life of the process.
    /// </summary>
    public static SingleProcess singleProcess = new SingleProcess();
    private System.Threading.Mutex m_mutex;

    [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
    public static extern int ExitProcess(uint code);

    [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern int MessageBoxW(Int32 hwnd, string text, string title, uint uType);

    public SingleProcess()
    {
        SingleFilter();
    }
    private void SingleFilter()
    {
        bool hasExit = false;
        // The flag is true only when this call created the mutex, and false when another process
        // already holds the name.
        m_mutex = new System.Threading.Mutex(true, "RMServerUI", out hasExit);
        if (!hasExit)
        {
            MessageBoxW(0, "RMServerUI Already Exist", "Warning", 0);
            // MessageBoxW blocks until the warning is dismissed, and then ExitProcess ends the
            // process at once with code 0.
            ExitProcess(0);
        }
    }
}

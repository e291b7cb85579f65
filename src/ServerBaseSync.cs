/*
 * Exactly 22 per-robot base data entries marshalled inline, with no other fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerBaseSync
{
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotBaseDataSync[] robotsBaseSyncData;  
}

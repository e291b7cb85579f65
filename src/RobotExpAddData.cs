/*
 * Experience gain: killer id, a team byte and twelve floats, 53 bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人经验增加的包
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotExpAddData
{
    public int finalMurdererID;	
    public byte team;
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 12)]
    public float[] expArray;
}

/*
 * Periodic match state: elapsed and remaining time, a cooldown value, two team entries and 22
 * robot entries, all marshalled inline.
 */
using System.Runtime.InteropServices;
using UnityEngine;
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerSync
{
    public float passTime;   //过去了多久	
	public float leftTime;   //剩余多久
    public float 中心增益点冷却时间;

    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 2)]
	public TeamInfo[] teaminfo;

    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotSyncData[] robotsSyncData;  
}

/*
 * Start-of-match packet for every client, laid out with no padding: a mode byte, shared battle
 * data, 22 robot entries, 12 client-status bytes and 22 robot statuses.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 总客户端上对战开场首包时发送给所有客户端的信息
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct FirstSync

{


    // 比赛模式
    public byte gameMode;
    // 对战首包公用数据
    public BattleFirstData battleFirstData;
    // 机器人开场数据
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotFirstData[] robotsFirstData;

    //每个兵种的客户端状态  12
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] clinetStatus;

    // 机器人的更详细信息
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotStatusNotify[] robotstatus;

    /// <summary>
    /// Read after every array, so its offset depends on the nested structs' sizes.
    /// </summary>
    public float courtYawOffset;

}

/*
 * Area and card state for both teams: three high-ground bytes per side, one island record, two
 * base and two outpost area records of eight bytes each, and two blood-point bytes, 48 bytes
 * packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//! 环境感知结果
//! rfid告知sever端卡的类型和值
//! sever告知客户端对应的rfid信息
/*-------------------------------------------------------------
* 法阵信息传递（原环境感知信息）
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RFIDSync
{
    // 0未激活, 1激活，2横扫完成，3攻击完成
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] redUplands;
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] blueUplands;

    public RFIDInvalidInfo island;
    /// <summary>
    /// Two eight-byte records; the array must hold exactly two entries to marshal, which also holds
    /// for outpostArea below.
    /// </summary>
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 2)]
    public RFIDInvalidInfo[] baseArea;
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 2)]
    public RFIDInvalidInfo[] outpostArea;
    //! 环境感知卡，1回血只通知到小地图，2红方回血卡，3蓝方回血卡
    public byte redBloodPoint;
    public byte blueBloodPoint;
};

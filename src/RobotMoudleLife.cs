/*
 * Module lifetime data held as an opaque 256-byte array.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人模块寿命
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotMoudleLife
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] data;
}

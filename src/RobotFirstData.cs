/*
 * Per-robot opening data: a single ushort user id, two bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人客户端开场数据
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotFirstData
{
    public ushort userid;
}

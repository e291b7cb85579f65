/*
 * Map yaw offset for clients, a single four-byte float.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]

// 下发给客户端地图数据
public struct MapAngleOffset
{
    public float yawOffset;
}

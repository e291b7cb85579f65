/*
 * Heartbeat packet made of one reserved byte, so it is one byte long.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 心跳检测
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct HeartBeat
{
    public byte reserved;//预留
}

/*
 * Respawn result notice holding only a one-byte robot id.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人重生结果通知
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotResurgenceNotify {
    public byte robotId;
};

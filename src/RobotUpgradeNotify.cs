/*
 * Upgrade result: the robot id and its new level, two bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人升级结果通知
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotUpgradeNotify {
    public byte robotId;
    public byte curLevel;
};

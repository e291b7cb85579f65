/*
 * Notice that a robot was removed: a four-byte id and one reason byte.
 */
using UnityEngine;
using System.Runtime.InteropServices;
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct KickOffRobotNotify {
    public int robotID;
    public byte reason; //0-被 KILL 掉，1-因为赛场存在感应问题或赛局异常被踢掉
};

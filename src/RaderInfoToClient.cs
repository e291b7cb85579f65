using UnityEngine;
using System.Runtime.InteropServices;

// 真.雷达反馈结果
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RaderInfoToClient {
    //! 雷达识别的目标机器人ID
    public ushort targetRobotID;
    //! 目标机器人的位置---世界坐标x,y
    public float targetPosX, targetPosY;
    //! 友方机器人的朝向
    public float torwardAngle;
}

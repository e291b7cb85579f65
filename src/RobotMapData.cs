/*
 * Minimap entry per robot: join and alive bytes, then x, y and yaw floats, 14 bytes with one-byte
 * packing.
 */
using System.Runtime.InteropServices;

/*-------------------------------------------------------------
 * 机器人具体数据 用作小地图和比赛实时数据界面
--------------------------------------------------------------*/
[StructLayout(LayoutKind.Sequential, Pack = 1)] // 1字节对齐
public struct RobotMapData
{
    public byte joinstate;
    public byte isAlive;
    public float x;      // 机器人x轴坐标
    public float y;      // 机器人y轴坐标
    public float yaw;    //YawAngle
};

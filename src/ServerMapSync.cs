/*
 * Map sync layout: a yaw offset, an anchor bitmask and 22 inline per-robot map entries, packed
 * without padding.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;

//
//服务器同步地图数据给客户端 //

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerMapSync
{
    public float yaw_offset;     //偏转角
    public byte anchor_mask;    //定位节点mask，bit1表示第一个节点，依次类推，最前面的bit0没用
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotMapData[] MapData;
};

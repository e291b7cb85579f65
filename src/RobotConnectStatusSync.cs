/*
 * Robot link status as three four-byte ints (id, physical link and server-side presence), 12
 * bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 还记得吗？物理在线是指的网线或地址链路通，逻辑在线则是服务器认为你上线了，是的逻辑上线，信吗
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotConnectStatusSync {
    public int robotID;
    public int physicalStatus;		// 机器人状态，1表示连接 0表示没连接
    public int logicStatus;			// 服务器内存中是否存在robot对象
};

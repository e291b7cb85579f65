/*
 * Heartbeat reply expected from the server: one byte reporting its running state, so the whole
 * packet is one byte.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/*-----------------------------------------------------
 * 前端主动发起发送心跳包
 *  服务端收不到会认为服务端宕机
 * 机制：
 *  C++发送TCP心跳 -》 据服务端收到来源数据包判断程序运行状态
------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct Screen_Heart_Tick //预期服务端回复包
{
    public byte state;  //服务端当前（运行）状态
};

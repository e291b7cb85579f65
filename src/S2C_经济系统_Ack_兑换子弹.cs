using UnityEngine;
using System.Runtime.InteropServices;

// 服务器→客户端，基地机器人兑换子弹结果
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_经济系统_Ack_兑换子弹
{
    //! 结果
    public int result;
};

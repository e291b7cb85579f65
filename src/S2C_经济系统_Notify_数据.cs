using UnityEngine;
using System.Runtime.InteropServices;

// 经济系统数据
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_经济系统_Notify_数据
{
    //! 客户端ID
    public byte clientid;
    //! 类型：1，17毫米子弹；2，42毫米子弹；3，红银矿；4，金矿石；5，钱
    public int type;
    //! 数量
    public int money;
};

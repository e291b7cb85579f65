using UnityEngine;
using System.Runtime.InteropServices;

// 中心增益点状态切换结果通知客户端（各个状态的持续时间不同，客户端自行实现倒计时）
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_中心增益点_Notify_状态切换
{
    //! 中心增益点状态，参考中心增益点_状态
    public int state;
};

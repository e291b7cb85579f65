using UnityEngine;
using System.Runtime.InteropServices;

// 中心增益点-英雄加满血
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_中心增益点_Notify_添加血包
{
    //! 生效方
    public int teamid;
};

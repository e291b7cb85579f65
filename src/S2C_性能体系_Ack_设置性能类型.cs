using UnityEngine;
using System.Runtime.InteropServices;

//! 设置性能体系类型
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_性能体系_Ack_设置性能类型
{
    //! 结果
    public int result;
};

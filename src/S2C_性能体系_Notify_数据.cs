using UnityEngine;
using System.Runtime.InteropServices;

//! 性能体系数据
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_性能体系_Notify_数据
{
    //! 客户端ID
    public byte clientid;
    //! 数据
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
	public 性能体系_数据[] data;
};

using UnityEngine;
using System.Runtime.InteropServices;
// 同步到客户端的性能数据
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct PerformanceSync
{
    //! 英雄级数累计分
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 4)]
    public PerformanceSyncInfo[] hero;
    //! 步兵级数累计分
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 4)]
    public PerformanceSyncInfo[] infantry;
}

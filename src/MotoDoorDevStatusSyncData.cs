/*
 * Status for two motor doors, four bytes each, eight bytes in total.
 */
using UnityEngine;
using System.Runtime.InteropServices;


// 设备状态
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MotoDoorDevStatusSyncData {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public MotoDoorStatus[] silotDevStatus;
}

/*
 * Status for two magazine units back to back, 20 bytes in total when packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;


// 设备状态
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MagazineStatusSyncData {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public MagazineStatus[] magazineStatus;
}

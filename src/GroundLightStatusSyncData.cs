/*
 * Ground light status as ten raw bytes with no other fields.
 */
using UnityEngine;
using System.Runtime.InteropServices;


// 设备状态
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GroundLightStatusSyncData {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] groundLightStatus;
}

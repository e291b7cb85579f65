/*
 * Gripper unit status: a connect flag followed by three five-byte arrays, sixteen bytes when
 * packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;


// 取弹机构状态
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GripperStateNotify {
    public byte isConnect;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] isHasMinerals;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] errors;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] gripperStates;
}

/*
 * Referee ruling carried as a fixed 256-byte buffer with no length field.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 裁判判决结果
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct JudgeMessage {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] message;
}

/*
 * Robot info reply: two uint versions, a 12-byte device id and a reserved uint, 24 bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 操作员机器人信息
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct QueryRobotInfoResult {
    public uint loader_version;
    public uint app_version;
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] deviceId;
    public uint reserved;
}

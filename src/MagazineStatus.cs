/*
 * Magazine unit status: two flag bytes, then four ushort counts and error codes, ten bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 弹箱设备状态
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MagazineStatus {
    public byte status;
    public byte online;
    public ushort curBullet;
    public ushort TotalBullet;
    public ushort priErrorCode;
    public ushort subErrorCode;
};

/*
 * Motor door status: online, open, auto and error flags, one byte each.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 电机门设备状态
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MotoDoorStatus {
    public byte online;
    public byte door_is_open;
    public byte door_is_auto;
    public byte error;
};

/*
 * Lighting packet: a device byte, a progress ushort and an elapsed-time uint, seven bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 环境灯效-基地
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct LightEffectBaseDevice {
    public byte baseDevice;
    public ushort gameProgress;
    public uint passtime;
}

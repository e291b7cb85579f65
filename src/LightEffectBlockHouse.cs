/*
 * The same seven-byte lighting layout, keyed by a different device byte.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 环境灯效-高地
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct LightEffectBlockHouse {
    public byte blockHouseOnBridge;
    public ushort gameProgress;
    public uint passtime;
}

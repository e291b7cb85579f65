/*
 * Lighting heartbeat made of a single id byte.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct LightEffectHeartBeat{
    public byte id;
}

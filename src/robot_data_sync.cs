/*
 * Packed per-robot sync record: two int hit-point values, a level byte and a uint mask, then three
 * two-element float arrays inline, then a ushort.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_data_sync
{
    /// int
    public int curhp;

    public int maxhp;

    /// <summary>
    /// level is a single byte, so under Pack = 1 the next uint sits at the unaligned offset 9.
    /// </summary>
    public byte level;
    public uint lightEffectMask;

    /// float[2]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] shooter_heat;

    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] shooterHeatThres;

    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] curHeatCool;

    /// unsigned short
    public ushort guardstatus;
}

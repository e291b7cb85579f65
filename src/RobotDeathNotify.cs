/*
 * Death notice: victim, killer, reason and first-blood bytes, then an int kill count, eight bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotDeathNotify {
    public byte robotid_death;
    public byte robotid_killer;
    public byte deathReason;
    public byte bFirstBlood;
    public int kill_count;
}

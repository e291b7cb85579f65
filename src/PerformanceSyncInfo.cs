/*
 * Per-level score entry: four ints in fixed order, 16 bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 同步给客户端的积分信息
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct PerformanceSyncInfo {
    public int subPoint;
    public int hp;
    public int cachepower;
    public int shootspeed;
}

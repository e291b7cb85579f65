/*
 * Team exchange value update: team and mineral type bytes, then an int, six bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 队伍兑换数值更新
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MineralExchangeNotify {
    public byte teamId;
    public byte mineralType;
    public int value;
}

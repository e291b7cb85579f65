/*
 * Client game-mode message holding a single four-byte integer.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 机器人客户端游戏模式
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct GameModeSync
{
    public int GameMode; // 游戏模式：1-普通模式 2-高研模式 3-英雄对抗模式 4-无限火力模式
}

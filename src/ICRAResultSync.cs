/*
 * Match result packet: a 32-byte team name in the default ANSI charset, five ints and a float
 * score, 56 bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// ICRA赛事回馈信息
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct ICRAResultSync {
    [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 32)]
    public string teamName;       // 队名
    public int round;             // ICRA 赛制轮次总数
    public int blueTeamDamage;    // 蓝队 ICRA 的伤害
    public int gameLeftTime;      // 本局剩余时间
    public int redTeamDamage;     // 红队 ICRA 的伤害
    public int attendRobotNumber; // 参赛机器人数量
    public float score;
};

/*
 * Kill tally for one side: team, kill count and an ace flag, three bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct KillAchievementData
{
    public byte team; //方向
	public byte killnum; //击杀数
	public byte isace; //是否ACE
}

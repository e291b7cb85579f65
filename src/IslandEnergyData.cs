/*
 * Energy state for a capture area: an id, a freeze byte, two countdown timers, temporary and
 * cached energy per team, and a fixed list of 20 robot ints.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 高地魔法值同步数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IslandEnergyData {

    public int captureId;

    public byte islandFreeze;
    public float islandDisbleTime;		//飞行器降落倒计时，该阶段无法使用魔法
    public float islandFixDisbleTime;	//修复魔法timer。

    public float red_tempEnergy;	//区别于hpcaptuer中的ex_cacheEnergy
    public float blue_tempEnergy;

    public float red_cacheEnergy;
    public float blue_cacheEnergy;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] robotsArr;
}

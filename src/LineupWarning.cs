/*
 * Minimap lineup notice: two bytes, a team selector and a first-game flag.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 小地图配置信息下发
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct LineupWarning {
    public byte TeamID;     //0-代表队伍点击，1-代表全局敌方阵型
    public byte IsFirstGame;
}

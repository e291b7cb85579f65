/*
 * Shield state for both teams: two flag bytes, then two int values, ten bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct SHIELDDATA//护盾数据
{
	public byte redHasShield;//红方是否拥有护盾
	public byte blueHasShield;//蓝方是否拥有护盾
	public int redShield;//红方护盾血量
	public int blueShield;//蓝方护盾血量
}

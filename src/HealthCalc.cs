using UnityEngine;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

// 血量计算相关
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct HealthCalc
{
	// 血量初始值
	public ushort healthPointStart;
	// 血量满值
	public ushort healthPointFull;
	// 17mm伤害值
	public ushort bulletHurt;
	// 42mm伤害值
	public ushort golfHurt;
	// 装甲撞击扣血数值
	public ushort impactHurt;
};

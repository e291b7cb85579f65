using UnityEngine;
using System.Runtime.InteropServices;

/*-------------------------------------------------------------
* 神符总控
*  飞机通知总控机器人高地点情况
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct IslandNotify
{
	// 高地点是否激活：0激活 1不激活
	public byte enable;
	// 激活方
	public byte team;
}

/*
 * Data that restores a client's view after reconnecting: a role id followed by eight buff records.
 * Each buff packs to 25 bytes (ulong, two uints, a byte and two floats), so the message is 8 + 8 ×
 * 25 = 208 bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 重连后恢复客户端界面的数据
[StructLayout (LayoutKind.Sequential, Pack = 1)]

public struct ReLoginBuff
{
    // 加成的惟一id
    public ulong buff_uid/*18446744073709551615*/;						// long unsigned int
    // 加成的惟一tid(对应配置表)
    public uint buff_tid;					
    // 加成的等级
    public uint buff_level;					
    // 是否需要显示(客户端)
    public byte buff_visible;				
    // 加成效果的最大时间
    public float buff_max_time;				
    // 加成效果剩余时间
    public float buff_left_time;			
}

/// <summary>
/// buffs must hold exactly eight entries when marshalled, and unused slots still take 25 bytes
/// each.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct ReLoginDataSync {
    // 角色ID(reserved)
    public ulong role_uid/*18446744073709551615*/;					// long unsigned int
    // 机器人buff数据列表
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 8)]
    public ReLoginBuff[] buffs;							// ReLoginBuff
}

/*
 * Minimap click packet: team and visibility bytes, six robot-id bytes, four single-byte fields,
 * ushort screen coordinates and float map coordinates, 24 bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;
/*-------------------------------------------------------------
* 小地图数据
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MapClickInfoNotify {
    public byte teamid; //队伍ID，0=红队，1=蓝队
    public byte isSendAll; // 用于这次点击是否发给敌方队伍，1=该次点击信息只发送给自己队伍，0=该次点击信息同时发送给另一队
    /// <summary>
    /// Each entry is an unsigned byte, so a value of -1 is carried as 255.
    /// </summary>
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 6)]
    public byte[] robotid;         // 该次点击被点击机器人的ID，从0开始，0=英雄，1=工程兵，2/3/4=步兵，5=无人机，（当点击自己的无人机时，该值为-1，当点击敌方机器人时，该值为0-5）
    public byte mode;      // 1 = 根据移标志位为1来判断，因为移标志位为1，机器人就会开机雷达，故只要判断地图数据是否有效即可
    public byte enemy_id;  // 发送的敌方机器人数组的下标
    public byte ascii;     // keyboard_value  低八位按键值
    public byte type;      // 1表示原数据，0表示偏移后数据
    /// <summary>
    /// Stored as ushort, so screen coordinates range from 0 to 65535 and cannot be negative.
    /// </summary>
    public ushort screen_x;// 点击位置的X坐标    
    public ushort screen_y;// 点击位置的Y坐标
    public float map_x;    // 点击位置映射到地图上的X坐标
    public float map_y;    // 点击位置映射到地图上的Y坐标
};

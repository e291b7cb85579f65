/*
 * Exchange station state for both teams: connection flags, gold and silver counts per side, then
 * two-byte sensor arrays for red and blue, ten bytes packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/*-------------------------------------------------------------
* Rfid卡信息传递
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct MineralInfoSync
{
    public byte isRedConnect;       //！红方矿石兑换站连接状态
    public byte isBlueConnect;      //！蓝方矿石兑换站连接状态
    /// <summary>
    /// The counts are bytes, so each is limited to 0 to 255.
    /// </summary>
    public byte redGoldCount;       //！红方兑换站金矿数量
    public byte redSilverCount;     //！红方兑换站银矿数量
    public byte blueGoldCount;      //！蓝方兑换站金矿数量
    public byte blueSilverCount;    //！蓝方兑换站银矿数量

    // 实习站光电门遮挡状态，0被遮挡，1未被遮挡
    //（注：错误（如门开关过快），临时关闭效果， 将数据都置为1）
    [MarshalAs(UnmanagedType.ByValArray,SizeConst=2)]
    public byte[] redInfraredState;
    /// <summary>
    /// Must hold exactly two entries, like the red array, for the layout to marshal.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] blueInfraredState;

};

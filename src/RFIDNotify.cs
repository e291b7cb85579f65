/*
 * Card-reader event for one reader: id, flag, type and area bytes, then six data bytes, ten bytes
 * packed.
 */
using UnityEngine;
using System.Runtime.InteropServices;
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RFIDNotify {
    public byte s0id;
    public byte flag;           // 0未激活, 1激活，2横扫完成，3攻击完成
    /// <summary>
    /// The type codes mix decimal and hexadecimal, e.g. 0x11 is 17 and 0x20 is 32, so they do not
    /// collide with 1 to 7.
    /// </summary>
    public byte type;           // 0没有, 1己方高地点01, 2电梯, 3飞机, 4关口, 5增益, 0x11己方神符, 0x12敌方神符, 6银矿中心, 7己方银矿, 0x20-基地有效区域
    public byte area;           //增益点，高低点区域，0地面，1上层
    public byte data0;          //高低点:0-未激活，1-飞机，2-裁判机
    public byte data1;          //0-未使用，1-运行中，2-故障，3-禁止运行
    public byte data2;          //霸体护甲，1-启动，0-没有
    public byte data3;          //回血
    public byte data4;          //0-未使用，1-运行中，2-故障，3-禁止运行
    public byte data5;
};

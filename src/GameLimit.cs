using UnityEngine;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
// 射速热量限制区间
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HeatLimit {
    // 17mm爆发射速触发阈值
    public ushort heatSpdThreshold;
    // 17mm爆发射速扣血量上限
    public ushort heatSpdMaxHurt;
    // 17mm爆发卡顿频率扣血阶梯
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] heatHurtTab;
    // 17mm爆发射速热量CD减少频率
    public byte heatCDFreq;
    // 17mm爆发射速热量CD减少幅度
    public ushort heatCDStep;
}
// 功率限制区间
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GameLimit {
    // 底盘实测功率扣血阈值
    public ushort powerThreshold;
    // 溢出功率1
    public ushort powerBuffer1;
    // 溢出功率2
    public ushort powerBuffer2;
    // 功率单次扣血量上限
    public ushort powerMaxhurt;
    // 超功率扣血阶梯
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] powerHurtTab;
    // 射击机构限制
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
    public ShooterLimit[] shooterLimits;
    // 射击机构热量限制
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
    public HeatLimit[] heatLimits;
    // 射击频率扣血区间
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
    public ShooterFreqLimit[] freqLimits;
}

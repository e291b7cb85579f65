using UnityEngine;
using LitJson;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine.UI;
using OfficeOpenXml;

// 机器人初始化配置表
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotInitCfgTab
{
    // 颜色
    public byte color;
    // 模块数量
    public MoudleNum moudleNum;
    // 血量计算相关
    public HealthCalc healthCalc;
    // 功率限制区间读表
    public GameLimit gameLimit;
};

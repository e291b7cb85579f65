using UnityEngine;
using System.Runtime.InteropServices;

// 机器人“状态”
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotStatusNotify
{
    // 机器人id
    public int robotUserId;

    // 连接状态 1：已连接；0：未连接
    public byte connState;

    // 加入状态 1：已加入；0：未加入 ；2：已加入_通过ID匹配
    public byte joinState;

    // 设备状态
    //（1）存活 0：非存活；
    public byte survivalState;

    // （2）死亡状态 0：正常存活；1：溢出死亡；2：扣量死亡；3：请求重生；4 :强制重生 ；
    // 注：1表示该轮比赛死亡，扣 1000 分；2 表示裁判系统血量低于 100，扣 1000 分；
    // 3 表示机器人主动要求原地复活，需要设计复活费用。4 表示倒计时结束后，自动复活。
    public int deathSubState;

    // （3）wifi弱信号 0：正常；1：弱信号
    public byte wifiWeak;

    //（4）模块离线 0：模块全部在线；1：模块离线
    public byte moduleOnline;

    // （5）低电量 0：正常；1：低电量
    public byte batteryLow;

    // （6）ID 冲突 0：正常；1：ID 冲突
    public byte idConflict;
};

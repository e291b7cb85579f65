/*
 * Robot control commands with explicit values 0 to 7, so reordering the members does not change
 * their codes.
 */
using UnityEngine;

public enum RobotCtrlCmdType
{
    None = 0,
    Find = 1,       // 定位
    ChassisPowerOff = 2,  // 底盘断电
    GimbalPowerOff = 3,   // 云台断电
    ShootPowerOff = 4,    // 发射机构断电
    ReviveProgress = 5,	//复活进度
    KickOffRobot = 6,
    SetPowerBuffer=7    // 通知机器人溢出功率
}

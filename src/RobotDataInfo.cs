using UnityEngine;
using System.Runtime.InteropServices;

// 将机器人的信息通知给前端
/*-------------------------------------------------------------
* @功能  将机器人的信息通知给前端
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotDataInfo
{
    // 机器人id
    public int RobotID;
    // 机器人类型
    public int RobotType;
    // 当前血量
    public int CurHP;
    // 最大血量
    public int MaxHP;
    // 是否掉线(1连接 (包括在线和离线)   0从未链接)
    public byte isConnected;
    // 死亡原因
    public int deadReason;
    // 被攻击值
    public int behitedVal;
    // 总伤害值
    public int totalAttack;
}

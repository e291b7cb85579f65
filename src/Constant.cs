/// <summary>
/// 比赛战况
/// </summary>
public class BattleTypeID
{
    public const int HIT_BULLET = 1;    //瞄准击中
    public const int HIT_GOLF = 2;      //大弹丸撞击
    public const int HIT_CRASH = 3;     //撞击
    public const int HIT_GUN = 4;       //哨兵
    public const int WARNING = 5;       //判罚红黄牌
    public const int OVER_POWER = 6;    //超功率
    public const int OVER_FREQ = 7;     //超频率
    public const int OVER_SPEED = 8;    //超速度
    public const int OVER_HEAT = 9;      //超发热 
    public const int MODULE_OFFLINE = 10;//断联
    public const int WIFI_OFFLINE = 11;  //wifi失联
    public const int SERVER_KILL = 12;   //服务器KILL
    public const int RECOVER_SAPPER = 13;//工程车恢复
    public const int RECOVER_RFID = 14;  //RFID恢复
    public const int RECOVER_AIRPORT = 15;//停机坪恢复
    public const int SERVER_RESET = 16;  //服务器复位
    public const int RECOVER_GUARD_KILL = 17;//哨兵击杀回血
}

/// <summary>
/// 记录类型
/// </summary>
public class RecordType
{
    public const int HP_CHANGE = 1;
    public const int TRIGGER_EVENT = 2;
    public const int ROBOT_DEATH = 3;
}

/// <summary>
/// 血量更改类型
/// </summary>
public class HpChangeType
{
    /// <summary>
    /// 血量更改类型
    /// </summary>
    public static string[] HpChangeDescription = new string[] 
    {
        "none",
        "小子弹",
        "高尔夫",
        "撞击",
        "哨兵子弹",
        "警告",
        "超功率",
        "超频率",
        "超速度",
        "超热量",
        "模块离线",
        "Wifi离线",
        "服务器杀死",
        "工程车恢复",
        "RFID恢复",
        "停机坪恢复",
        "服务器重置",
        "哨兵击杀回血"
    };

    public const int HIT_GOLF = 2;      //大弹丸撞击
    public const int HIT_GUN = 4;       //哨兵
    public const int HIT_BULLET = 1;    //暂时代替小子弹
    public const int HIT_CRASH = 3;     //打不掉血
    public const int WARNING = 5;       //判罚红黄牌
    public const int OVER_POWER = 6;    //超功率
    public const int OVER_FREQ = 7;     //超频率
    public const int OVER_SPEED = 8;    //超速度
    public const int OVER_HEAT = 9;      //超发热 
    public const int MODULE_OFFLINE = 10;//断联
    public const int WIFI_OFFLINE = 11;  //wifi失联
    public const int SERVER_KILL = 12;   //服务器KILL
    public const int RECOVER_SAPPER = 13;//工程车恢复
    public const int RECOVER_RFID = 14;  //RFID恢复
    public const int RECOVER_AIRPORT = 15;//停机坪恢复
    public const int SERVER_RESET = 16;  //服务器复位
    public const int RECOVER_GUARD_KILL = 17;//哨兵击杀回血
}


public class HitType
{
    public const int HIT_GOLF = 2;      //大弹丸撞击
    public const int HIT_GUN = 4;       //哨兵
    public const int HIT_BULLET = 1;    //暂时代替小子弹
    public const int HIT_CRASH = 3;     //打不掉血
}
//判负
public class PunishType
{
    public const int WARNING = 5;    //判罚红黄牌
    public const int OVER_POWER = 6; //超功率
    public const int OVER_FREQ = 7;  //超频率
    public const int OVER_SPEED = 8;  //超速度
    public const int MODULE_OFFLINE = 10; //模块离线
    public const int WIFI_OFFLINE = 11;  //Wifi离线
    public const int SERVER_KILL = 12;   //服务器踢出
}

/// <summary>
/// 挑战判负类型
/// </summary>
public class DeathType
{
    public const int HIT_BULLET = 1;
    public const int HIT_GOLF = 2;
    public const int HIT_CRASH = 3;
    public const int HIT_MISSILE = 4;
    public const int OVER_POWER = 5;
    public const int OVER_SPEED = 6;
    public const int OVER_HEAT = 7;
    public const int MODULE_OFFLINE = 8;
    public const int WIFI_OFFLINE = 9;
    public const int SERVER_KILL = 10;
    public const int MAx = 11;
}

/// <summary>
/// 警告等级
/// </summary>
public class WarningLevel
{
    public const int LEVEL_ONE = 1;
    public const int LEVEL_TWO = 2;
}

/// <summary>
/// 比赛进度
/// </summary>
public class GameProgressType
{
    /// <summary>
    /// 比赛未开始 
    /// </summary>
    public const int FREE = 1;

    /// <summary>
    /// 比赛准备阶段 - 即机器人正在登录（可扩展，包括读秒）
    /// </summary>
    public const int PREPARE = 2;

    /// <summary>
    /// 比赛自检阶段
    /// </summary>
    public const int SELFCHECK = 3;

    /// <summary>
    /// 比赛冰封倒计时
    /// </summary>
    public const int FREEZE = 4;

    /// <summary>
    /// 比赛正式阶段
    /// </summary>
    public const int BATTLE = 5;

    /// <summary>
    /// 比赛结束判定 ,此状态应让客户端计算比赛剩余时间
    /// </summary>
    public const int BATTLE_VALIDATE = 6;

    /// <summary>
    /// 比赛结束 - Monitor需要二次确认
    /// </summary>
    public const int BATTLE_CONFIRM = 7;

    /// <summary>
    /// 比赛暂停
    /// </summary>
    public const int PAUSE = 8;
}

/// <summary>
/// 机器人类型
/// </summary>
public class RobotType
{
    // 0. INVALID
    public const byte INVALID = 0;
    // 1 步兵（小车）
    public const byte INFANTRY = 1;
    // 2英雄（大车）
    public const byte HERO = 2;
    // 3工程
    public const byte SAPPER = 3;
    // 4哨兵
    public const byte GUARD = 4;
    // 5无人机
    public const byte AIRPLANE = 5;
    // 6 导弹车
    public const byte MISSILE_LAUNCHER = 6;
    // 7 雷达站
    public const byte RADAR = 7;
    //8 前哨站
    public const byte OUTPOST = 8;
	//35供弹站
	public const byte SUPPLY = 35;
    //36岛
    public const byte ISLAND = 36;
    //37金手指
    public const byte MAIN_BUFF = 37;
    //38停机坪
    public const byte AIRPORT = 38;
    //39升降梯
    public const byte LIFT = 39;
    //40猫眼
    public const byte FLYCAT = 40;
    //41补弹屏
    public const byte SUPPLYSCREEN = 41;
    //52
    public const byte FIREPOINT = 52;
    //53
    public const byte TIMNECOUNT = 53;
    //54
    public const byte GROUNDLIGHTEFFECT = 54;
    // 64服务器UI 
    public const byte SERVERUI = 64;
    // 80调试端UI 
    public const byte PCCLIENT = 80;
    // 128基地
    public const byte BASESTATION = 128;
    // 254设定给基地
    public const byte ROBOT_BUT_BASE = 254;
    // 所有类型
    public const byte ROBOT_TYPE_ALL = 255;

    //类型描述
    public static string[] RobotTypeDesciption = new string[]
    {
        "-",
        "Infantary",
        "Hero",
        "Sapper",
        "Guard",
        "Airplane",
        "missle",
        "radar",
        "outpost"
    };
}

/// <summary>
/// 设备类型
/// </summary>
public class DeviceType
{
    public const byte MAIN_CONTROLLER = 1;

    public const byte AMOR = 2;

    public const byte SHOOTER = 3;

    public const byte RFID = 4;

    public const byte BLOOD_BAR = 5;

    public const byte CAMERA = 6;

    public const byte VIDEO_TRANSFER = 7;

    public const byte WIFI = 8;

    public const byte MOTOR_DRIVER = 9;

    public const byte ROBOT_CONTROL = 10;

    public const byte BLOOD_POOL = 11;

    public const byte TRAP = 12;

    public const byte AIRCRAFT_TRIGGER = 13;

    public const byte LOCATOR = 14;

    public const byte POWERMGR = 15;

    /// <summary>
    /// 基地模块
    /// </summary>
    public const byte BASEROBOT_MODULE = 147;

    /// <summary>
    /// PC
    /// </summary>
    public const byte PC = 128;

    public const byte ALL = 255;
}

/// <summary>
///  比赛获胜方
/// </summary>
public class GameWinType
{
    public const int WINNER_RED = 1;
    public const int WINNER_BLUE = 2;
    public const int Tie = 3;
}

/// <summary>
/// 胜利判定模式
/// </summary>
public class WinMode
{ 
    //基地剩余血量
    public const int BASEBLOOD = 1;
    //全机器人剩余血量
    public const int ALLROBOTBLOOD = 2;
    //存货机器人数目
    public const int ROBOTALIVENUMBER = 3;
}

/// <summary>
/// 日志类型
/// </summary>
public class LogsType
{
    /// <summary>
    /// 通用类型(基础指向信息)
    /// </summary>
    public const int GAME = 1;

    /// <summary>
    /// 机器人类型(机器人信息，例如点击机器人名称后弹出的机器人属性信息)
    /// </summary>
    public const int ROBOT = 2;
}

/// <summary>
/// 游戏模式
/// </summary>
public class GameModeType
{
    //常规赛
    public const int STANDARD_MODE = 1;
    //创新赛
    public const int ICRA_MODE = 2;
    //技术挑战赛
    public const int TECH_CHANLLENGE_MODE = 3;
    //训练模式
    public const int STUDENT_MODE = 4;
    //自定义A模式
    public const int USER_A_MODE = 5;
    //自定义B模式
    public const int USER_B_MODE = 6;
    //个人赛
    public const int Individual_MODE = 7;
}

/// <summary>
/// 机器人状态
/// </summary>
public class RobotStatusType
{
    /// <summary>
    /// 未加入比赛
    /// </summary>
    public const int NOT_JOIN_BATTLE = -1;

    /// <summary>
    /// NONE 0 表示死亡
    /// </summary>
    public const int DEATH = 0;

    /// <summary>
    /// Alive  1 表示活的
    /// </summary>
    public const int ALIVE = 1;
}


/// <summary>
/// 客户端链接状态
/// </summary>
public class ClientStatus
{
    public const int ONLINE = 1;
    public const int OFFLINE = 0;
}
/// <summary>
/// Buff状态
/// </summary>
public class BuffID
{
    // 以下是对固定数值的操作
    public const int BuffID_AddHPStatVal_LV1 = 1;
    public const int BuffID_AddHPStatVal_LV2 = 2;

    // 以下是对当前状态百分比的操作
    public const int BuffID_AddHPStatPCT_LV1 = 3;
    public const int BuffID_AddHPStatPCT_LV2 = 4;
    public const int BuffID_AddHPStatPCT_LV3 = 5;

    // 以下是对当前持续恢复血量的操作
    public const int BuffID_AddHPContVal_LV1 = 6;
    public const int BuffID_AddHPContVal_LV2 = 7;

    // 当前持续恢复气血百分比,主要用于Trap 站
    public const int BuffID_AddHPContPCT_LV1 = 8;
    public const int BuffID_AddHPContPCT_LV2 = 9;

    // 减甲
    public const int BuffID_SubADPCT_LV1 = 10;
    public const int BuffID_SubADPCT_LV2 = 11;
    public const int BuffID_SubADPCT_LV3 = 12;
    public const int BuffID_SubADPCT_LV4 = 13;

    // 永久无敌
    public const int BuffID_InCincibilityForever = 14;

    // 减防御
    public const int BuffID_SubDefendence_LV1 = 15;
    public const int BuffID_SubDefendence_LV2 = 16;

    // 冷却率
    public const int BuffID_AccCoolRatePCT = 17;

    // 眩晕
    public const int BuffID_Giddy = 18;

    //死亡惩罚时间
    public const int BuffID_DeathDuration = 19;

    // 无敌状态
    public const int BuffID_InCincibilityInTime = 20;

    // 百分比恢复状态    当前血量最大比率
    public const int BuffID_RestorePCT = 21;

    //无人机基地无护卫减血光环
    public const int BuffID_SubADPCT_BaseNoGuard = 22;

    //无人机基地有护卫减血光环
    public const int BuffID_SubADPCT_BaseWithGuard = 23;

    //小符激活
    public const int BuffID_SmallRune = 24;

    //大符激活
    public const int BuffID_BigRune = 25;
}

/// <summary>
/// Buff功能类型
/// </summary>
public class BuffExcuteType
{
    public const int ADD_BUFF = 1;
    public const int REMOVE_BUFF = 2;
    public const int CLR_BUFF = 3;
}

//能量机关光效颜色
public class EnergyRune_LightColor
{
    public static uint Black = 0x000000;
    public static uint White = 0xffffff;
    public static uint HalfWhite = 0x7f7f7f;
    public static uint Red = 0xff0000;
    public static uint HalfRed = 0x7f0000;
    public static uint Blue = 0x0000ff;
    public static uint HalfBlue = 0x00007f;
    public static uint Orange = 0x8f1000;
    public static uint Cyan = 0x002013;
}
//能量机关激活逻辑状态
public class ATTACKRUNE_LOGIC_STATE{
    public const byte Small_Disable = 0;
    public const byte Small_Available = 1;
    public const byte Small_Activating = 2;
    public const byte Small_Achieved = 3;
    public const byte Big_Disable = 4;
    public const byte Big_Available = 5;
    public const byte Big_Activating = 6;
    public const byte Big_Achieved = 7;
}

//符类型
public class ATTACKRUNE_TYPE{
    public const byte SmallRune = 0;
    public const byte BigRune = 1;
}

/// <summary>
/// 机器人死亡类型（用于UI显示）
/// </summary>
public class RobotDeathType
{
    public const int HIT_BULLET = 1;    // 子弹打轮子
    public const int HIT_GOLF = 2;      // 大弹丸撞击
    public const int HIT_CRASH = 3;     // 撞击（激光雷达）
    public const int HIT_MISSILE = 4;   // 导弹命中
    public const int OVER_POWER = 5;    // 超功率
    public const int OVER_SPEED = 6;    // 速度超量
    public const int OVER_HEAT = 7;     // 热量超量
    public const int MODULE_OFFLINE = 8;// 模块离线
    public const int WIFI_OFFLINE = 9;  // WIFI离线
    public const int SERVER_KILL = 10;  // 服务器踢出
    public const int MAx = 11;
}

/// <summary>
/// UI界面中机器人主图片类型
/// </summary>
public class UIRobotBkImgType
{
    public const int uiRbNoJoin = 1;
    public const int uiRbSurvivalJoin = 2;
    public const int uiRbDeadJoin = 3;
}

/// <summary>
/// 补弹机失败状态
/// </summary>
public class SupplyFailType
{
    public const byte None = 0;
    public const byte Warning = 1;
    public const byte Error = 2;
}

/// <summary>
/// 无人机起飞状态
/// </summary>
public class AirplaneStatusType
{
    /// <summary>
    /// 无状态
    /// </summary>
    public const byte AIRPLANE_NONE = 0;

    /// <summary>
    /// 未起飞
    /// </summary>
    public const byte AIRPLANE_NOT_STOP = 1;

    /// <summary>
    /// 已经起飞
    /// </summary>
    public const byte AIRPLANE_STOP = 2;
}

/// <summary>
/// 消息路由类型
/// </summary>
public class RouteType
{
    /// <summary>
    /// 服务器发送给客户端
    /// </summary>
    public const int ServerToClient = 1;

    /// <summary>
    /// 客户端直接发送
    /// </summary>
    public const int ClientToClient = 2;
}

/// <summary>
/// 对象网络类型
/// </summary>
public class NetObjectType
{
    /// <summary>
    /// 小车
    /// </summary>
    public const int Infantary = 1;

    /// <summary>
    /// 子弹
    /// </summary>
    public const int Bullet = 2;

    /// <summary>
    /// 能量机关
    /// </summary>
    public const int ResvcEnergyRune = 3;

    /// <summary>
    /// 补弹
    /// </summary>
    public const int ResvcSupply = 4;

    /// <summary>
    /// 基地
    /// </summary>
    public const int ResvcBaseStation = 5;

    /// <summary>
    /// 电梯
    /// </summary>
    public const int ResvcElevator = 6;

    /// <summary>
    /// 起落架
    /// </summary>
    public const int ResvcAirport = 7;

    /// <summary>
    /// 无人机
    /// </summary>
    public const int Aerial = 8;
}

public class SupplyErrorCodeType
{
	public const byte None = 0;
	public const byte BulletGear0 = 1;
	public const byte BulletGear1 = 2;
	public const byte Loadselector0 = 3;
	public const byte Box0 = 4;
	public const byte Box1 = 5;
	public const byte Box2 = 6;
	public const byte Relase = 7;
	public const byte Scales = 8;
}

public class SupplyStateDef
{
	public const int Idle = 0; //空闲
	public const int Freed = 1; //释放子弹中
	public const int Reload = 2; //补弹中
	public const int Uninit = 3; //未初始化
}

//弹丸仓
public class SupplyActions
{
    public const byte Online = 0X01;
    public const byte Offline = 0X00;
    public const byte Accepted = 0X01;
    public const byte Unaccepted = 0X00;
	public const byte ReloadTurnOn = 0X01;
	public const byte ReloadTurnOff = 0X00;
	public const byte No = 0X00;
	public const byte Yes = 0X01;
}

public class SiloStateDef
{
	public const int OPEN = 0; //打开
	public const int CLOSE = 1; //关闭
	public const int RUINNING = 2; //运行中
}

public class SiloStateOnline
{
	public const int Online = 1; //在线
	public const int Offline = 2; //不在线
}

public class SiloFloortStateDef
{
	public const int PULLOUT = 0; //伸出
	public const int PULLIN = 1; //伸进
}

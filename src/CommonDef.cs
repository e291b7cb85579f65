/// <summary>
/// 公共定义: the ids, states and codes the scripts name; values follow UserID, EnvId, Constant and the server's bytes.
/// </summary>
public static class DataRef
{
    /// <summary>
    /// MAXTEAMID equals the number of teams before it: RedTeam 0 and BlueTeam 1 give 2.
    /// </summary>
    public enum E_TEAM { RedTeam = 0, BlueTeam = 1, MAXTEAMID = 2 }
    public enum ESMALLSHOOTER { Shooter1 = 0, Shooter2 = 1 }
    public enum EBIGSHOOTER { Shooter = 0 }
    public enum EEnginner { E_R = ExchangeIndex.red, E_B = ExchangeIndex.blue }
    /// <summary>
    /// These members take LocalTeamID's values, as COMM_CAMP_ID below does, so a value cast between
    /// TEAMLIST and COMM_CAMP_ID keeps its meaning.
    /// </summary>
    public enum TEAMLIST { RED_ALLIANCE = LocalTeamID.Red, BLUE_ALLIANCE = LocalTeamID.Blue }
    public enum E_OUTPOST { OUTPOST_1 = 1, OUTPOST_2 = 2 }
    /// <summary>
    /// This enum and the five after it each hold only a MAX member, a count rather than an id: 2
    /// for each, and 10 for the ground lights.
    /// </summary>
    public enum ERUNE_ID { MAXRUNE = 2 }
    public enum ESILO_ID { MAXSILO = 2 }
    public enum EFIRECASE_ID { MAXFIRECASE = 2 }
    public enum EOUTPOST_ID { MAXOUTPOST = 2 }
    public enum ESUPPLY_ID { MAXSUPPLY = 2 }
    public enum GROUND_LIGHT_BUSINESS_ID { MAXGROUNDLIGHT = 10 }
    public enum E_ICRA_MODE { E_ICRA = GameModeType.ICRA_MODE, E_MODULE = GameModeType.Individual_MODE }
    /// <summary>
    /// EFLYCAT takes its values from AIRPORT_idx further down: SKY is AIR_RED (24) and ARIID is
    /// AIR_BLUE (25).
    /// </summary>
    public enum EFLYCAT { SKY = AIRPORT_idx.AIR_RED, ARIID = AIRPORT_idx.AIR_BLUE }
}

/// <summary>比赛阶段 as GameControlWidget and GameModeWidget read it (1 ready ... 6 match complete)</summary>
public static class Progress
{
    /// <summary>
    /// Progress numbers its six stages 1 to 6 and is not GameProgress below: 5 is
    /// PROGRESS_MATCH_MUTUAL here but GameProgress_GameStart there.
    /// </summary>
    public const int PROGRESS_PRE_MATCH = 1;
    public const int PROGRESS_MATCH_START = 2;
    public const int PROGRESS_SELFCHECK = 3;
    public const int PROGRESS_MATCH_END = 4;
    public const int PROGRESS_MATCH_MUTUAL = 5;
    public const int PROGRESS_ALLDONE = 6;
}

/// <summary>
/// GameProgress skips 3 and 4. Its END (6) is the same number as GameProcess.GameResult and
/// Progress.PROGRESS_ALLDONE.
/// </summary>
public enum GameProgress { NONE = 0, PREPAREING = 1, GameProgress_PrepareStage = 2, GameProgress_GameStart = 5, END = 6 }

public static class GameProcess
{
    public const int GameResult = 6;
}

public static class SystemValue
{
    public const int STANDARDSYSTEM = 1, ICRASYSTEM = 2, TEACHINGSYSTEM = 3, STUDENTSYSTEM = 4, CUSTOMA = 5, CUSTOMB = 6, CUSTOMC = 7;
}

/// <summary>机器人和场地道具类型 as UserIDConvertor and RobotType read them</summary>
public static class Const
{
    /// <summary>
    /// Each constant copies a RobotType value at compile time, so the Const and RobotType names for
    /// the same robot or field item compare equal. The RobotType values must be constants that fit
    /// a byte.
    /// </summary>
    public const byte ROBOT_INFANTRY = RobotType.INFANTRY, ROBOT_HERO = RobotType.HERO, ROBOT_ENGINEER = RobotType.SAPPER,
        ROBOT_SENTRY = RobotType.GUARD, ROBOT_DRONE = RobotType.AIRPLANE, ROBOT_TANK = RobotType.MISSILE_LAUNCHER,
        ROBOT_DESTROYER = RobotType.RADAR, ROBOT_FORTRESS = RobotType.OUTPOST, RED_CUSTOMER = RobotType.BASESTATION;
    public const byte ENV_SUPPLYBUILD = RobotType.SUPPLY, ENV_ISLAND = RobotType.ISLAND, ENV_MAINBUFF = RobotType.MAIN_BUFF,
        ENV_AIRPORT = RobotType.AIRPORT, ENV_TELEPRORTSTATION = RobotType.LIFT, ENV_FLIGHT_CATAPULT = RobotType.FLYCAT;
}

public static class ConstWidget
{
    public const int B_FALSE = 0;
    /// <summary>
    /// B_TRUE, LoginStatus.ScenceIsReady and LoginEnum.ON_LOGIN all take
    /// DataManager.LOGIN_STATUS_LOGINED, the status NetManager stores after a login ack with result
    /// 0.
    /// </summary>
    public const int B_TRUE = DataManager.LOGIN_STATUS_LOGINED;
}

public enum LoginStatus { ScenceIsReady = DataManager.LOGIN_STATUS_LOGINED }

public enum LoginEnum { ON_LOGIN = DataManager.LOGIN_STATUS_LOGINED }

/// <summary>
/// Only r1 and b1 take RobotUserID constants. The rest are literal, red 3 to 5 and blue 103 to 105,
/// and no member is named for 2 or 102.
/// </summary>
public enum UserIDTable { r1 = RobotUserID.ROBOT_RED1, r3 = 3, r4 = 4, r5 = 5, b1 = RobotUserID.ROBOT_BLUE1, b3 = 103, b4 = 104, b5 = 105 }

/// <summary>
/// These members have the same numbers as Const.ROBOT_INFANTRY, ROBOT_HERO, ROBOT_ENGINEER and
/// ROBOT_SENTRY.
/// </summary>
public enum ROBOT_TYPE { INFANTRY = RobotType.INFANTRY, HERO = RobotType.HERO, ENGINEER = RobotType.SAPPER, SENTRY = RobotType.GUARD }

/// <summary>
/// offlineState and NetConnect below both use 0 for offline and 1 for online.
/// </summary>
public enum offlineState { offline = 0, online = 1 }

public enum NetConnect { OFF_LINE = 0, ON_LINE = 1 }

public enum ServerUIidenum { ServerUIid0 = UserID.ServerUI, ServerUIid1 = UserID.ServerUI1, ServerUIid11 = UserID.ServerEnvUI1 }

public enum PNN_COMM_SERVERUI_ID { RMServer_ID = UserID.ServerUI }

/// <summary>场地号 of the consoles that may not send GM commands</summary>
public enum COMM_SERVER_ID { GY_RMSERVER_ID = 11, DAN_RMSERVER_ID = 16 }

public enum COMM_CAMP_ID { PALYER_RED = LocalTeamID.Red, PALYER_BLUE = LocalTeamID.Blue }

public enum ENV { GRIPPER = EnvId.Gripper, RED_EXCHANGE_POINT = EnvId.RedExchangeStation, BLUE_EXCHANGE_POINT = EnvId.BlueExchangeStation, RED_FLYCAT = EnvId.RedFlycat, BLUE_FLYCAT = EnvId.BlueFlycat }

/// <summary>
/// The names count supply stations across both teams, while EnvId restarts per team: SUPPLY3_BLUE
/// is BlueSupply1.
/// </summary>
public enum EnvErrorEnum { SUPPLY1_RED = EnvId.RedSupply1, SUPPLY2_RED = EnvId.RedSupply2, SUPPLY3_BLUE = EnvId.BlueSupply1, SUPPLY4_BLUE = EnvId.BlueSupply2, SAFETY_RED = EnvId.RedSafety, SAFETY_BLUE = EnvId.BlueSafety, SILO_DEV1 = EnvId.RedSilo, SILO_DEV2 = EnvId.BlueSilo }

public enum ECLIENT_CHECK_ITEM { CHECK_ITEM_RAIR = EnvId.RedAirport, CHECK_ITEM_BAIR = EnvId.BlueAirport }

public enum AIRPORT_idx { AIR_RED = 24, AIR_BLUE = 25 }

public enum ElevatorState { up = 0, down = 1 }

public enum SupplyEnum { SPEED = 60 }

/// <summary>
/// These names do not follow SupplyStateDef's: RELEASID is Idle, RELEASING is Freed, RELODING is
/// Reload and NOVALUE is Uninit.
/// </summary>
public enum SupplyState { RELEASID = SupplyStateDef.Idle, RELEASING = SupplyStateDef.Freed, RELODING = SupplyStateDef.Reload, NOVALUE = SupplyStateDef.Uninit }

public enum SupplyCode { NORMAL = SupplyErrorCodeType.None, FIREWHEEL_ERROR0 = SupplyErrorCodeType.BulletGear0, FIREWHEEL_ERROR1 = SupplyErrorCodeType.BulletGear1, FIREWHEEL_TUNNEL_ERROR = SupplyErrorCodeType.Loadselector0, COOLER_ERROR0 = SupplyErrorCodeType.Box0, COOLER_ERROR1 = SupplyErrorCodeType.Box1, COOLER_ERROR2 = SupplyErrorCodeType.Box2, BAFFLER_ERROR = SupplyErrorCodeType.Relase }

/// <summary>
/// LIFT_UP and LIFT_DOWN are ListUp and ListDown; RESET_FLYCAT is FlycatGotoMiddle and
/// RECYCLE_FLYCAT is FlycatGotoBorder.
/// </summary>
public enum SafetyEnum { LIFT_UP = SafetyControlType.ListUp, LIFT_DOWN = SafetyControlType.ListDown, RESET_FLYCAT = SafetyControlType.FlycatGotoMiddle, RECYCLE_FLYCAT = SafetyControlType.FlycatGotoBorder, RESET_ENV = SafetyControlType.ResetEnv, RECYCLE_ENV = SafetyControlType.RecycleEnv }

public enum SiloState { OPENED = SiloStateDef.OPEN, CLOSED = SiloStateDef.CLOSE, OPENNING = SiloStateDef.RUINNING }

public enum SiloCode { SILO_NORMAL = 0, SILO_ERROR1 = 1 }

public enum FloorState { GET_OUT = SiloFloortStateDef.PULLOUT, PUT_BACK = SiloFloortStateDef.PULLIN }

public enum baseDevStatus { baseDevStatus_off = 0, baseDevStatus_actioning = 1, baseDevStatus_resetting = 2, baseDevStatus_on = 3 }

public enum flycat2022state { flycat2022_empty = 0, flycat2022_exit = 1 }

public enum flycat2022CtrlType { flycat2022CtrlType_auto = 0, flycat2022CtrlType_hand = 1 }

public enum flycat2022ErrorType { flycat2022ErrorType_noerror = 0, flycat2022ErrorType_alarm = 1, flycat2022ErrorType_error = 2 }

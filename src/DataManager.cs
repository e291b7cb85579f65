/*
 * Holds the client's shared match state and its event plumbing. RobotData and its shooter, status
 * and module types carry per-robot values. DataManager is a lazily created singleton whose
 * constructor creates robot slots, per-side device records and two lookup tables read from
 * StreamingAssets. EventLoop routes BaseEvent objects to delegates registered per event id. It
 * does this either at once through SendMessage or later through a locked queue that Run drains on
 * the thread that calls it. Each event subclass fixes its routing id in its base constructor call,
 * mostly from EventDef.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

/// <summary>
/// Per-robot record that DataManager keeps in its robots array at the index equal to the robot id.
/// </summary>
public class RobotData
{
    /// <summary>
    /// 车手ID
    /// </summary>
    public int userid;

    /// <summary>
    /// 机器人ID
    /// </summary>
    public int id;

    /// <summary>
    /// 机器人类型
    /// </summary>
    public int type;

    /// <summary>
    /// 机器人等级
    /// </summary>
    public int level;

    /// <summary>
    /// 警告得分
    /// </summary>
    public int warningCredit;

    /// <summary>
    /// 初始血量
    /// </summary>
    public int fixHp;

    /// <summary>
    /// 当前血量
    /// </summary>
    public int curhp;

    /// <summary>
    /// 底盘电压
    /// </summary>
    public float voltage;

    /// <summary>
    /// 底盘电流
    /// </summary>
    public float current;

    /// <summary>
    /// 信号强度 信号强度（db | 5 格，-80 ～ -20）
    /// </summary>
    public byte rssi;
    /// <summary>
    /// cpu ID
    /// </summary>
    public uint cpuID;
    /// <summary>
    /// 未超功率的情况下的底盘功率
    /// </summary>
    public float fixPower;
    public bool RebornRFID = true;
    /// <summary>
    /// 当前底盘功率
    /// </summary>
    public float curPower;

    /// <summary>
    /// 积余功率
    /// </summary>
    public float cachePower;


    /// <summary>
    /// 积余功率阈值
    /// </summary>
    public float cachePowerThreshlod;
    public List<int> buffIdList = new List<int>();

    /// <summary>
    /// 小弹丸射速
    /// </summary>
    public float fixSmallSpeed;

    /// <summary>
    /// 小弹丸射频
    /// </summary>
    public float fixSmallFreq;

    /// <summary>
    ///  小弹丸总热量
    /// </summary>
    public float fixSmallHeatEnergy;

   

    /// <summary>
    ///小弹丸 冷却率/秒
    /// </summary>
    public float fixSmallHeatEnergyCoolRate;

    /// <summary>
    /// 大弹丸射速
    /// </summary>
    public float fixBigSpeed;

    /// <summary>
    /// 大弹丸射频
    /// </summary>
    public float fixBigFreq;

    /// <summary>
    ///  大弹丸总热量
    /// </summary>
    public float fixBigHeatEnergy;

    /// <summary>
    ///大弹丸 冷却率/秒
    /// </summary>
    public float fixBigHeatEnergyCoolRate;


    /// <summary>
    /// 每击杀车可加的经验值
    /// </summary>
    public float expOffer;

    /// <summary>
    /// 升级所需经验值
    /// </summary>
    public float fixExpUpgradeNeed;

    /// <summary>
    /// 当前经验值
    /// </summary>
    public float curExp;

    /// <summary>
    /// 初始经验获取倍数
    /// </summary>
    public float fixExpAddRate;

    /// <summary>
    /// 当前经验获取倍数
    /// </summary>
    public float curExpAddRate;

    /// <summary>
    /// 初始复活时间
    /// </summary>
    public int fixRebornCD;

    /// <summary>
    /// 当前复活时间
    /// </summary>
    public int curRebornCD;

    public bool wifiModule;

    /// <summary>
    /// 正方接收器数量 最大两个
    /// </summary>
    public byte rfidNum;
    public bool rfid0;
    public bool rfid1;
    /// <summary>
    /// 血量探测模块数量
    /// </summary>
    public byte bloodNum;
    public bool blood0;
    public bool blood1;
    public bool blood2;
        
    /// <summary>
    /// 射击检测扩展板
    /// </summary>
    public byte ishasExShooter;
    
    /// <summary>
    /// 小弹丸数
    /// </summary>
    public byte smallShooterDetectNum;
    public bool smallshooterDetect0;
    public bool smallshooterDetect1;
    /// <summary>
    /// Two small-shooter slots and one big-shooter slot. The constructor fills each with a fresh
    /// object, so the entries are non-null after construction.
    /// </summary>
    public SmallShooterData[] smallShooters=new SmallShooterData[2];

    /// <summary>
    /// 大弹丸数
    /// </summary>
    public byte bigShooterDetectNum;
    public bool bigshooterDetect;
    public bool hasshooterDetect0;
    public bool hasshooterDetect1;
    public bool hasshooterDetect2;
    public BigShooterData[] bigShooters=new BigShooterData[1];

    //UWB个数
    public byte uwbNum;
    public bool uwb;

    /// <summary>
    /// 装甲模块数量
    /// </summary>
    public byte strikeNum;
    public bool strike0;
    public bool strike1;
    public bool strike2;
    public bool strike3;
    public bool strike4;
    public bool strike5;
    public bool strike6;
    public bool strike7;
    public bool strike8;
    public bool strike9;

    public byte capNum;
    public bool cap;

    public byte cameraNum;
    public bool camera;

    public vtm_speed_sync vtmData;

    /// <summary>
    /// X轴
    /// </summary>
    public float x;
    /// <summary>
    /// Y轴
    /// </summary>
    public float y;
    
    /// <summary>
    /// Z轴
    /// </summary>
    public float z;
    /// <summary>
    /// 指南针
    /// </summary>
    public float compass;


    public byte anchor_mask;    //保留给uwb

    public byte wifi_en; //联调比赛阶段 wifi模块为机器人推送wifi命令

    public RobotOrginModuleStatus moduleInfo = new RobotOrginModuleStatus();

    public bool bBuffModify;
    public float customData1;
    public float customData2;
    public float customData3;
    /// <summary>
    /// The 120 is only the initial capacity. Queue grows past it, so the queue itself puts no limit
    /// on how many samples are kept.
    /// </summary>
    public Queue<UnityEngine.Vector2> robotPower = new Queue<UnityEngine.Vector2>(120);

    public int byAttackTotal;
    public byte murderId;
    public float remaindReviveTime;//复活剩余时间

    public hp_change_detail_val RTSHpChangeVal = new hp_change_detail_val();//实时获取redtxt文件中hp更改的原因


    public int clientStatusData;

    public int hadbullet;//裁判系统读取的弹量


    public S2C_性能体系_Notify_数据 performance;

    public RobotStatus robotStatus = new RobotStatus();
    public List<BuffData> buffSlots = new List<BuffData>();

    /// <summary>
    /// Only the shooter arrays need filling here, because every other reference field either has
    /// its own initializer or starts null.
    /// </summary>
    public RobotData()
    {
        for(int i = 0; i < smallShooters.Length; i++)
        {
            smallShooters[i] = new SmallShooterData();
        }
        for(int i = 0; i < bigShooters.Length; i++)
        {
            bigShooters[i] = new BigShooterData();
        }
    }

    /// <summary>
    /// 机器人在线状态
    /// </summary>
    public uint CheckInTimeStamp;

}

public class RobotStatus
{
    /// <summary>
    /// 机器人连接状态
    /// </summary>
    public bool connState;
    /// <summary>
    /// 机器人入场状态
    /// </summary>
    public bool joinState;
    /// <summary>
    /// 机器人存活状态
    /// </summary>
    public bool survivalState;
    /// <summary>
    /// 机器人死亡子状态
    /// </summary>
    public int deathSubState;
    /// <summary>
    /// wifi信号弱
    /// </summary>
    public bool wifiWeak;
    /// <summary>
    /// 机器人模块状态
    /// </summary>
    public bool moduleOnline;
    /// <summary>
    /// 底盘电量提示
    /// </summary>
    public bool batteryLow;
    public bool idConflict;
    public float idConflict_timer;
}

public class SmallShooterData
{
    public float fixSmallSpeed;
    public float curSmallSpeed;
    public float fixSmallFreq;
    public float curSmallFreq;
    public float fixSmallHeatEnergy;
    public float curSmallHeatEnergy;
    public float fixSmallHeatEnergyCoolRate;
    public float curSmallHeatEnergyCoolRate;
}
public class BigShooterData
{
    public float fixBigSpeed;
    public float curBigSpeed;
    public float fixBigFreq;
    public float curBigFreq;
    public float fixBigHeatEnergy;
    public float curBigHeatEnergy;
    public float fixBigHeatEnergyCoolRate;
    public float curBigHeatEnergyCoolRate;
}
public class RobotModuleStatus
{
    public byte power;

    public byte rfid0;
    public byte rfid1;

    public byte camera;

    public byte blood0;
    public byte blood1;

    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;

    public byte uwb;

    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;
    public byte armor6;
    public byte armor7;
    public byte armor8;
    public byte armor9;
}

public class BuffData
{
    public ulong role_uid;
    public ulong buff_uid;
    public uint buff_tid;
    public uint buff_level;
    public byte buff_visible;//0=invisible
    public float buff_max_time;
    public float buff_left_time;
    public string msg_params;
}

/// <summary>
/// 用于和Server交互的数据管理类
/// </summary>
public class DataManager
{
    /// <summary>
    /// Assigned on the first Instance access.
    /// </summary>
    private static DataManager m_instance;

    //连接内网ip的管理器标识
    public static int ServeruiID = (int) ServerUIidenum.ServerUIid0;

    public string Version = "8.0.0.44";
    public string serverVersion = "1.0.0.1";

    public const string LOGIN_IP_LOCAL_ADDR = "192.168.1.2";
    public const string LOGIN_IP_REMOTE_ADDR = "192.168.0.8";
    public const int LOGIN_PORT = 15862;
    public const int LOGIN_STATUS_NORMAL = 0;
    public const int LOGIN_STATUS_LOGINED = 1;
    public const int LOGIN_STATUS_DISCONNECTED = 2;
    public const int MAXGAMEROUND = 7;
    public string httpBase = "http://192.168.1.2:55000/_GSRoom_";

    public int logsType = 1;  //1-64位 2-32位 3-UWB log
    public int winMode = 1; //胜负模式: 1:最多算，2-淘汰赛
    public string[] progressText = new string[] { "", "Free", "Pro", "Check", "Start", "Battle", "Validate", "Win" };
    public string[] judgeCommentArr;
    public string[] module_state_error_info;


    /// <summary>
    /// Holds one of the LOGIN_STATUS_* values and starts as LOGIN_STATUS_NORMAL.
    /// </summary>
    public int LoginStatus = LOGIN_STATUS_NORMAL;
    /// <summary>
    /// The same value as the length of robotCapStatus, although that array is sized with a literal.
    /// </summary>
    public const int TOTAL_ROBOT_NUM = 22;   //2022年初中赛机器人总数目 10红 10蓝 1箱子 1打击面一共22个 按规则顺序会为机器人ID 箱子ID是自定义的 113
       public const int TOTAL_CLIENT_NUM = 12; //2022年高中赛人机交互客户端数目 人机交互断开机器人会掉线，需得到所有得基地infantryLevel client


    /// <summary>
    /// 比赛基本信息 计时 进程
    /// </summary>
    public float passTime;
    public float leftTime;

    /// <summary>
    /// 比赛阶段
    /// 0 准备阶段 
    /// 1 15秒裁判系统自检阶段
    /// 2 五秒倒计时
    /// 3比赛中
    /// 4 比赛结算中 
    /// </summary>
    public int progress;
    public bool isPaused;
    /// <summary>
    /// 双方机器人数据交互接口
    /// </summary>
    public RobotData[] robots =  new RobotData[200] ;

    /// <summary>
    /// The 200 is an initial capacity, not a bound.
    /// </summary>
    public Queue<Vector2> powerThreashlodSeries = new Queue<Vector2>(200);

    /// <summary>
    /// 基地可否加经验
    /// </summary>
    public bool redCanAdd;
    public bool blueCanAdd;

    public float red_AllHP;
    public float blue_AllHP;
    /// <summary>
    /// 功率阈值
    /// </summary>
    public float powerThreashold;

    /// <summary>
    /// 最终裁决菜单 基地血量
    /// </summary>
    public int redBaseHP;
    public int blueBaseHP;
    public byte redBaseInDefence;
    public byte blueBaseInDefence;

    public RobotModuleStatus RedBaseModule = new RobotModuleStatus();
    public RobotModuleStatus BlueBaseModule = new RobotModuleStatus();
    public RobotModuleStatus[] robotsModule;


    /// <summary>
    /// 轮次 两次比赛 总共7轮
    /// </summary>
    public int totalRound;
    public int currentRound;

    /// <summary>
    /// 各轮次胜利方
    /// 0-5 第0轮-第5轮
    /// 6 第六轮
    /// == 0  为平局
    /// == 1  为红方获胜
    /// == 2  为蓝方获胜
    /// == 3 胜负未定
    /// </summary>
    public int[] records = new int[7];

    //战报id
    public int web_gameid;

    /// <summary>
    /// 初中赛分站赛设定直接显示buff,此处须区分
    /// </summary>
    public string division;

    /// <summary>
    /// 双方队伍信息
    /// 因UI中双方灵活设定 且存在交换环节 设Array 只传有效值  0-无效值 1-红方数据 2- 蓝方数据
    /// 以7v7为例Value有效范围 1-7 和 101-107
    /// </summary>
    public TeamInfoData[] teamInfos =  new TeamInfoData[2] ;

    public LinkedList<string> gm_commentLink = new LinkedList<string>();
    /// <summary>
    /// 一血汗有该标记
    /// </summary>
    public bool firstBlood;

    /// <summary>
    /// 胜利界面 结算数据
    /// </summary>
    public ResultDataInfo ResultInfo = new ResultDataInfo();

    /// <summary>
    /// These per-side arrays hold three entries, but the constructor fills only indices 1 and 2,
    /// the values of LocalTeamID.Red and LocalTeamID.Blue. Index 0 stays null, and supplyStatus is
    /// filled from 1 to 4 instead.
    /// </summary>
    public AttackRuneStatus[] attackRuneStatus = new AttackRuneStatus[3];
    public MagazineStatus[] magazineStatus = new MagazineStatus[3];
    public SupplySync[] supplyStatus = new SupplySync[5];
    public RuneSync[] runeInfo = new RuneSync[3];
    public byte redsappercard = 1;
    public byte bluesappercard = 1;

    /// <summary>
    /// 士兵码垛机状态
    /// </summary>
    public ElevatorSync elevatorInfo = new ElevatorSync();
    /// <summary>
    /// mineralInfo and exchangeInfoPro also have only indices 1 and 2 created. airportInfo,
    /// safetyInfo and flycat follow the same 1-and-2 pattern.
    /// </summary>
    public MineralData[] mineralInfo = new MineralData[3];
    public ExchangeDataPro[] exchangeInfoPro = new ExchangeDataPro[3];
    public AirportSync[] airportInfo = new AirportSync[3];
    public SafetySync[] safetyInfo = new SafetySync[3];

    public FlycatStatusSync[] flycat = new FlycatStatusSync[3];

    public AirplaneStatusNotify redAirplaneStatus = new AirplaneStatusNotify();
    public AirplaneStatusNotify blueAirplaneStatus = new AirplaneStatusNotify();

    public FirePointStatus[] firePointStatus = new FirePointStatus[3];

    /// <summary>
    /// 基地信标
    /// </summary>
    public BaseRobotDevStatus[] baseRobotDevStatus = new BaseRobotDevStatus[3];

    /// <summary>
    /// 堡垒vtm状态
    /// </summary>
    public SiloDevStatus[] siloDevStatus = new SiloDevStatus[3];

    public MotoDoorStatus[] motodoorDevStatus = new MotoDoorStatus[3];

    /// <summary>
    /// 前哨战状态
    /// </summary>
    public OutpostDeviceStatusSync[] outpostDevStatus=new OutpostDeviceStatusSync[3];

    /// <summary>
    /// 地灯状态
    /// 0-灭 1-绿 
    /// 地灯个数按进站机器人编号
    /// </summary>
    public byte[] groundLightStatus = new byte[10];

    public SHIELDDATA ShieldData = new SHIELDDATA();
    public IslandEnergyData islandEnergyData = new IslandEnergyData();
    public SundryInfo sundry = new SundryInfo();
    public bool[] hasRuneException = new bool[3];
    public bool[] hasBaseException = new bool[3];

    public bool[] hasMagazineException = new bool[3];
    public bool[] hasSiloException = new bool[3];
    public bool[] hasSupplyException = new bool[3];
    public GripperData gripper;
    public bool hasRobotException;
    public bool hasGripperException;
    public bool env_exception;

    /// <summary>
    /// One byte per robot slot, sized to match TOTAL_ROBOT_NUM.
    /// </summary>
    public byte[] robotCapStatus = new byte[22];
    public int GameMode;

    public bool isTestMode;

    /// <summary>
    /// 单例
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new DataManager(); }
            return m_instance;
        }
    }

    /// <summary>
    /// 中心增益点冷却时间
    /// </summary>
    public float 中心增益点冷却时间 = 0;

    /// <summary>
    /// Runs once, on the first Instance access, and reads two files from disk during that access.
    /// robots is indexed by robot id, and each created entry also stores the id in its own field,
    /// so robots[103].id is 103.
    /// </summary>
    private DataManager()
    {
        // Fills ids 1 to TOTAL_CLIENT_NUM - 1, that is 1 to 11. GetRobotDataIterator walks the
        // same range, so changing the constant moves both. Index 0 is never created.
        for (int i = 1; i < TOTAL_CLIENT_NUM; i ++)
        {
            robots[i] = new RobotData();
            robots[i].id =(byte) i;
            robots[i].type = (byte)Utility.GetRobottypeByRobotID(i);
        }

        // Creates eleven slots, ids 101 to 111 inclusive. Every robots entry outside the two
        // ranges stays null.
        for (int i = 101; i <= 111; i++)
        {
            robots[i] = new RobotData();
            robots[i].id = (byte)i;
            robots[i].type = (byte)Utility.GetRobottypeByRobotID(i);
        }

        for (int i = 0; i < teamInfos.Length; i++)
        {
            teamInfos[i] = new TeamInfoData();
        }

        // Index 0 of every array here stays null, so code indexing these arrays must use 1 or 2.
        for (int i = 1; i <= 2; i++)
        {
            attackRuneStatus[i] = new AttackRuneStatus();
            magazineStatus[i] = new MagazineStatus();
            runeInfo[i] = new RuneSync();
            firePointStatus[i] = new FirePointStatus();
            baseRobotDevStatus[i] = new BaseRobotDevStatus();
            airportInfo[i] = new AirportSync();
            safetyInfo[i] = new SafetySync();
            flycat[i] = new FlycatStatusSync();
            siloDevStatus[i] =new SiloDevStatus(); 
            motodoorDevStatus[i]=new MotoDoorStatus();
            outpostDevStatus[i] = new OutpostDeviceStatusSync();
        }
        // Supply records 1 to 4 are created, and index 0 stays null.
        for (uint i = 1; i <= 4; i++)
        {
            supplyStatus[i] = new SupplySync();
        }
        // Each mineral entry gets a two-element InfraredState array. The exchange entries below
        // are created with their value fields only.
        mineralInfo[1] = new MineralData();
        mineralInfo[1].InfraredState = new byte[2];
        mineralInfo[2] = new MineralData();
        mineralInfo[2].InfraredState = new byte[2];
        redAirplaneStatus = new AirplaneStatusNotify();
        blueAirplaneStatus = new AirplaneStatusNotify();
        exchangeInfoPro[1] = new ExchangeDataPro();
        exchangeInfoPro[2] = new ExchangeDataPro();
        // Neither loader throws on a missing file. module_state_error_info is then an array of 256
        // nulls, and judgeCommentArr stays null.
        InitModuleStateErrorInfo();
        InitJudgeComment();
    }

    /// <summary>
    /// The index is the zero-based line position, not the value in the first column: the third line
    /// of the file fills entry 2 whatever it starts with. A line without a comma stores an empty
    /// string, and text after a second comma is ignored.
    /// </summary>
    void InitModuleStateErrorInfo()
    { 
        // 数组大小自定义 但应比errno大 从0算起
        module_state_error_info = new string[256];
        string fpath = Path.Combine(Application.dataPath, "StreamingAssets/module_state_errno.csv");
        if(!File.Exists(fpath))
        {
            return;
        }

        var content = File.ReadAllText(fpath);
        StringReader reader = new StringReader(content);//以行为单位读取csv文件

        string line = string.Empty;
        int i = 0;
        while ((line = reader.ReadLine()) != null)//遍历每一行
        {
            // Stops once 256 lines are stored, so the fixed-size array is never indexed past its
            // end.
            if (i> 255) { break; }
            string[] lineContent = line.Split(',');
            module_state_error_info[i] = lineContent.Length > 1 ? lineContent[1] : string.Empty;
            i++;
        }
    }

    /// <summary>
    /// Lines take the form number, '、', text; "12、text" stores "text" at index 12. The array has
    /// one more slot than the file has lines, so numbering from 1 up to the line count fits. Lines
    /// without the separator, and lines whose first character is not a digit, are skipped.
    /// </summary>
    void InitJudgeComment()
    {
        string fpath = Path.Combine(Application.dataPath, "StreamingAssets/JudgeComment.txt");
        if (!File.Exists(fpath))
        {
            return;
        }

        var temp = File.ReadAllLines(fpath, Encoding.UTF8);
        judgeCommentArr = new string[temp.Length+1];
        for (int i=0;i< temp.Length;i++)
        {
            string[] str = temp[i].Split('、');
            if (str.Length <= 1)
            {
                continue;
            }

            char a = str[0][0];
            if (a < '0' || a>'9')
            {
                continue;
            }

            int index;
            // TryParse rejects forms such as "12a", and the bound check drops numbers past the
            // array. A later line with the same number overwrites an earlier one, and only the
            // text before a second '、' is kept.
            if (!int.TryParse(str[0], out index) || index >= judgeCommentArr.Length)
            {
                continue;
            }
            judgeCommentArr[index] = str[1];
        }
    }

    /// <summary>
    /// 获取机器人数据的迭代器
    /// </summary>
    /// <returns></returns>
    public IEnumerable<RobotData> GetRobotDataIterator()
    {
        // Lazily yields the non-null slots of the two ranges the constructor fills, lower ids
        // first. Each enumeration reads the array again, so slots replaced or set to null in the
        // meantime are reflected.
        for (int i = 1; i < TOTAL_CLIENT_NUM; i++)
        {
            if (robots[i] != null) { yield return robots[i]; }
        }
        for (int i = 101; i <= 111; i++)
        {
            if (robots[i] != null) { yield return robots[i]; }
        }
    }

    /// <summary>
    /// 查询决定比赛胜利的原因 服务端传的索引直接转换的结果 非异常
    /// </summary>
    public static Dictionary<int, string> WinReason = new Dictionary<int, string>() {
        {0,"平局" },
        {1,"败方基地已被摧毁"},
        {2,"败方机器人已被全部歼灭"},
        {3,"时间到、按基地血量（再按总血量，总血量一样则平局）" },
        {4,"时间到、按总血量（总血量一样则平局）" },
        {5,"时间到、按基地血量判定" },
        {6,"主裁判手动判定红方胜" },
        {7,"主裁判手动判定蓝方胜" },
        {8,"主裁判手动判定平局" },
        {9,"时间到、按总伤害血量判定" },
        {10,"败方基地掉线时间过长" },
        {11,"时间到、按总剩余血量判定胜负" },
        { 12, "时间到、按哨兵血量判定" },
        { 13, "时间到、按前哨站血量判定" },
        { 14, "时间到、双方前哨站均未被击毁且前哨站剩余血量一致，全队伤害血量高的一方获胜" },
        { 15, "时间到、双方基地、前哨站、哨兵机器人剩余血量、伤害血量一致，总剩余血量高者胜利(总剩余血量一致,平局)" },
        {16,"时间到、双方基地剩余血量一致，哨兵血量剩余高的一方获胜" },
        {17,"双方基地剩余血量、哨兵血量一致，全队伤害血量高的一方获胜" }
        


    };

    public ICRAResultSync ICRAResult;
}
/// <summary>
/// 队伍数据
/// </summary>
public class TeamInfoData
{
    /// <summary>
    /// ID
    /// </summary>
    public int team_id;

    /// <summary>
    /// 队伍名称
    /// </summary>
    public string team_name;

    /// <summary>
    /// 队伍简称
    /// </summary>
    public string team_draw;

    /// <summary>
    /// 队伍标志
    /// </summary>
    public string emblem;

    /// <summary>
    /// 学校
    /// </summary>
    public string college_name;

    /// <summary>
    /// 大学logo
    /// </summary>
    public string college_logo;

    /// <summary>
    /// 队伍得分
    /// </summary>
    public int score;

    /// <summary>
    /// 总血量
    /// </summary>
    public int totalHP;

    /// <summary>
    /// 受到的总伤害
    /// </summary>
    public int totalHurt;

    /// <summary>
    /// 当前总血量
    /// </summary>
    public int currentHP;
    /// <summary>
    /// 警告1的次数
    /// </summary>
    public int warning1Count;
    /// <summary>
    /// 警告2的次数
    /// </summary>
    public int warning2Count;
    /// <summary>
    ///  警告3的次数
    /// </summary>
    public int warning3Count;
    /// <summary>
    /// 大弹丸发弹总数
    /// </summary>
    public int BigBulletAvailableNum;

    /// <summary>
    /// 小弹丸发弹总数
    /// </summary>
    public int SmallBulletAvailableNum;

    /// <summary>
    /// 吃到的补血包数量
    /// </summary>
    public int bloodPackNum;

    /// <summary>
    /// 中心增益点状态 未占领0 ， 占领 1
    /// </summary>
    public int gainPointData;
    /// <summary>
    /// 弹药补给状态  不可弹药补给 0 可弹药补给 1
    /// </summary>
    public int coinNum;
}

/// <summary>
/// Has the same byte fields as RobotModuleStatus plus cap. RobotData.moduleInfo uses this type,
/// while DataManager's base and robot module fields use RobotModuleStatus.
/// </summary>
public class RobotOrginModuleStatus
{
    public byte power;

    public byte rfid0;
    public byte rfid1;

    public byte camera;

    public byte blood0;
    public byte blood1;

    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;

    public byte uwb;

    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;
    public byte armor6;
    public byte armor7;
    public byte armor8;
    public byte armor9;

    public byte cap;
}

/// <summary>
/// 本地队伍定义
/// </summary>
public class LocalTeamID
{
    /// <summary>
    /// Red is 1 and Blue is 2, the indices DataManager fills in its per-side arrays. TeamIDType
    /// numbers the same sides from 0, so mixing the two shifts every lookup by one.
    /// </summary>
    public const int Red = 1;
    public const int Blue = 2;
}

#region 定义
/// <summary>
/// 0:红方/1:蓝方
/// </summary>
public class TeamIDType
{
    public const byte TeamRed = 0;
    public const byte TeamBlue = 1;
}

#endregion

/// <summary>
/// None of the arrays are allocated here, and DataManager declares its gripper field without
/// creating one.
/// </summary>
public class GripperData
{
    public byte isconnect;
    public byte[] IDs;
    public byte[] errors;
    public byte[] gripperStates;

}
public class MineralData
{
    public byte isConnect;
    public byte GoldCount;
    public byte SilverCount;
    public byte[] InfraredState;
}
public class ExchangeDataPro
{
    public byte robot_id;       //机器人id
    public byte is_online;      //机器人是否在线
    public byte radar_state;    //兑换站状态
    public byte rfid_state;     //兑换站检测到RFID
    public byte IR1;            //工控机连接红外1
    public byte IR2;            //工控机连接红外2
    public float x;             //机器人坐标 单位米
    public float y;             //机器人坐标 单位米
    public float z;             //机器人坐标 单位米
    public float pitch;         //机器人欧拉角 单位：角度
    public float roll;          //机器人欧拉角 单位：角度
    public float yaw;           //机器人欧拉角 单位：角度
    public byte error_code;     //工控机错误码
    public byte goldCount;      //金矿数量
    public byte silverCount;    //银矿数量
    public byte state;          //0-无状态 1-兑换站正常 -2红外错误
    public byte mineral_rfid_state;//兑换站是否识别到矿石
}

#region  EVENT
/// <summary>
/// 基本Event类
/// </summary>
public class BaseEvent
{
    /// <summary>
    /// EventLoop looks up handlers by this value, so it alone decides which delegates receive the
    /// event.
    /// </summary>
    public readonly int id;

    public BaseEvent(int _id)
    {
        id = _id;
    }
}

/// <summary>
/// 发送Proto的事件
/// </summary>
public class SendProtoEvent : BaseEvent
{
    public readonly int protoid;
    public byte[] package;
    /// <summary>
    /// Every SendProtoEvent routes under EventDef.SendProto. The specific protocol travels
    /// separately in protoid.
    /// </summary>
    public SendProtoEvent(int _protoid) : base(EventDef.SendProto)
    {
        protoid = _protoid;
    }
}

public class RecvProtoEvent : BaseEvent
{
    public object proto;
    /// <summary>
    /// Unlike SendProtoEvent, the protocol id itself becomes the routing id, so handlers register
    /// under each protocol's own id.
    /// </summary>
    public RecvProtoEvent(int _protoid) : base(_protoid)
    {

    }
}

/// <summary>
/// 事件id定义
/// </summary>
public class EventDef
{
    /// <summary>
    /// These are static fields rather than constants, so they cannot be case labels. Assigning one
    /// at runtime changes routing for events constructed afterwards.
    /// </summary>
    public static int SendProto = 301;

    public static int CMD_TEST = 1000;
    public static int EVD_QUIT_THREAD = 1001;
    public static int EVD_START_CONNECT = 1002;
    public static int EVD_CLOSE_CONNECT = 1005;
    public static int EVD_CONNECT_SUCCESS = 1006;
    public static int EVD_DISCONNECT_SUCCESS = 1007;
    public static int EVD_START_LISTEN_UDP = 1008;
    public static int EVD_STOP_LISTEN_UDP = 1009;
    public static int EVD_LOGIN = 110;
    public static int EVD_NETTHREADCONNECT_RESULT = 1011;
    public static int UI_LOGIN_STATUS = 1012;
    public static int EVD_PROTO_PACKAGE = 1013;
    public static int AddLog = 1100;
    public static int GameProgressNotify = 1101;//比赛开始结束通知
    public static int GMEventNotify = 1102;//gm事件通知
    public static int NumberKey = 1103; //数字键按下事件
    public static int ExceptionUpdateNotify = 1104;  //模块异常数据改变传递
    public static int PowerSubpanelNotify = 1105;   //能量机关开关通知
    public static int ContinueSelfCheck = 1106;    //继续自检
    public static int PauseSelfCheck = 1107;      //暂停自检
    public static int ServerGetEvent = 1200; //http服务器信息
}


/// <summary>
/// 事件队列
/// </summary>
public class EventLoop
{
    /// <summary>
    /// Shared between threads that call PostMessage and the thread running Run. Every access to it
    /// is made inside a lock on m_lockObj.
    /// </summary>
    private Queue<BaseEvent> m_que = null;
    private object m_lockObj = null;

    /// <summary>
    /// Maps an event id to one delegate, which may be a multicast chain built by RegisterMessage.
    /// </summary>
    private Dictionary<int, Delegate> m_dic = null;

    public EventLoop()
    {
        m_que = new Queue<BaseEvent>(200);
        m_lockObj = new object();
        m_dic = new Dictionary<int, Delegate>();
    }


    /// <summary>
    /// Registering the same delegate twice makes it run twice per event, since Combine appends
    /// without checking for duplicates.
    /// </summary>
    public void RegisterMessage(int msgid, Delegate del)
    {
        if (del == null) { return; }
        if (m_dic.ContainsKey(msgid))
        {
            m_dic[msgid] = Delegate.Combine(m_dic[msgid], del);
        }
        else
        {
            m_dic.Add(msgid, del);
        }
    }
    /// <summary>
    /// Keeps the first registration for an id and silently ignores later ones, even when they are
    /// different delegates.
    /// </summary>
    public void RegisterMessageNotRepeat(int msgid, Delegate del)
    {
        if (del == null) { return; }
        if (m_dic.ContainsKey(msgid))
        {
            return;
        }
        else
        {
            m_dic.Add(msgid, del);
        }
    }

    /// <summary>
    /// Delegate.Remove drops the last matching entry in the chain. When nothing is left, the id is
    /// removed so that SendMessage skips it.
    /// </summary>
    public void UnRegisterMessage(int msgid, Delegate del)
    {
        if (m_dic.ContainsKey(msgid))
        {
            m_dic[msgid] = Delegate.Remove(m_dic[msgid], del);
            if (m_dic[msgid] == null) { m_dic.Remove(msgid); }
        }
    }

    public void RemoveMessage(int msgid)
    {
        if (m_dic.ContainsKey(msgid))
        {
            m_dic.Remove(msgid);
        }
    }

    /// <summary>
    /// Dispatches synchronously on the calling thread with the event as the only argument, so each
    /// handler needs one parameter that accepts the event's type. Events without a registration are
    /// dropped, and true is returned either way. An exception from a handler arrives wrapped in a
    /// TargetInvocationException.
    /// </summary>
    public bool SendMessage(BaseEvent ev)
    {
        if (m_dic.ContainsKey(ev.id))
        {
            m_dic[ev.id].DynamicInvoke(new object[] { ev });
        }
        return true;
    }

    /// <summary>
    /// Only enqueues the event; its handlers run later, when Run dequeues it on its own thread.
    /// </summary>
    public bool PostMessage(BaseEvent ev)
    {
        lock (m_lockObj)
        {
            m_que.Enqueue(ev);
        }
        return true;
    }
    /// <summary>
    /// Returns null on an empty queue instead of waiting.
    /// </summary>
    public BaseEvent GetMessage()
    {
        lock (m_lockObj) {
            if (m_que.Count == 0)
            {
                return null;
            }
            else
            {
                return m_que.Dequeue();
            }
        }
    }

    /// <summary>
    /// 上电清除缓存消息
    /// </summary>
    public void ClearMessageQueue()
    {
        lock (m_lockObj)
        {
            if (m_que != null && m_que.Count > 0)
            {
                m_que.Clear();
            }
        }
    }

    public BaseEvent PeekMessage()
    {
        lock (m_lockObj)
        {
            if (m_que.Count == 0)
            {
                return null;
            }
            else
            {
                return m_que.Peek();
            }
        }
    }
    /// <summary>
    /// Blocks its thread. When idle it polls every 10 ms, and otherwise it dispatches queued events
    /// in FIFO order through SendMessage. A QuitThreadEvent ends the loop without being dispatched,
    /// and anything queued after it stays in the queue.
    /// </summary>
    public void Run()
    {
        while (true)
        {
            var ev = GetMessage();
            if (ev == null)
            {
                System.Threading.Thread.Sleep(10);
                continue;
            }
            else
            {
                if (ev.id == EventDef.EVD_QUIT_THREAD)
                {
                    break;
                }
                SendMessage(ev);
            }
        }
    }
}

/// <summary>
/// 定义所有的事件类
/// </summary>

public class TestEvent : BaseEvent
{
    public TestEvent() : base(EventDef.CMD_TEST)
    {

    }
}

public class ProtoPackageEvent : BaseEvent
{
    public ushort cmd_id;
    public byte[] package;
    public ProtoPackageEvent() : base(EventDef.EVD_PROTO_PACKAGE)
    {

    }
}


public class QuitThreadEvent : BaseEvent
{
    public QuitThreadEvent() : base(EventDef.EVD_QUIT_THREAD)
    {

    }
}

public class StartConnectEvent : BaseEvent
{
    public string ipAddress;
    public int port;
    public StartConnectEvent() : base(EventDef.EVD_START_CONNECT)
    {
    }
}

public class CloseConnectEvent : BaseEvent
{
    public CloseConnectEvent() : base(EventDef.EVD_CLOSE_CONNECT)
    {
    }
}

public class StartListenUDPEvent : BaseEvent
{
    public StartListenUDPEvent() : base(EventDef.EVD_START_LISTEN_UDP)
    {
    }
}
public class StopListenUDPEvent : BaseEvent
{
    public StopListenUDPEvent() : base(EventDef.EVD_STOP_LISTEN_UDP)
    {
    }
}
public class ConnectSuccessEvent : BaseEvent
{
    public System.Net.Sockets.TcpClient tcpclient;
    public ConnectSuccessEvent() : base(EventDef.EVD_CONNECT_SUCCESS)
    {
    }
}

public class DisConnectSuccessEvent : BaseEvent
{
    public DisConnectSuccessEvent() : base(EventDef.EVD_DISCONNECT_SUCCESS)
    {
    }
}

public class LoginEvent : BaseEvent
{
    public LoginEvent() : base(EventDef.EVD_LOGIN)
    {
    }
}

public class UILoginStatusEvent : BaseEvent
{
    public string status;
    public UILoginStatusEvent() : base(EventDef.UI_LOGIN_STATUS)
    {
    }
}

public class NetThreadConnectResEvent : BaseEvent
{
    public System.IAsyncResult ar;
    public NetThreadConnectResEvent() : base(EventDef.EVD_NETTHREADCONNECT_RESULT)
    {
    }
}

/// <summary>
/// 新添加日志
/// </summary>
public class AddLogEvent : BaseEvent
{
    public string msg;
    public LogColor color;
    public LogType type;

    public AddLogEvent() : base(EventDef.AddLog)
    {
    }
}

/// <summary>
/// 服务器告诉客户端比赛开始或者结束
/// </summary>
public class GameProgressNotify : BaseEvent
{
    /*
     * BEGIN_NOTIFY     = 3;    //游戏开始
     * FINISH_NOTIFY    = 4;    //游戏结束
     * PAUSE_NOTIFY     = 5;    //游戏暂停
     */
    public int curProgress;
    public bool isPause;
    public GameProgressNotify() : base(EventDef.GameProgressNotify)
    {
    }
}

public class GMEventNotify : BaseEvent
{
    public GMEventNotify() : base(EventDef.GMEventNotify)
    {
    }

}

public class NumberKeyEvent : BaseEvent
{
    public bool isPressed;
    public int number;
    public NumberKeyEvent() : base(EventDef.NumberKey)
    {
    }

}

/// <summary>
/// 机器人模块异常变化事件
/// </summary>
public class RobotExceptionNotifyEvent : BaseEvent
{
    /// <summary>
    /// 机器人ID 
    /// </summary>
    public int robotID;
    /// <summary>
    /// true为存在异常
    /// </summary>
    public bool bException;
    public RobotExceptionNotifyEvent() : base(EventDef.ExceptionUpdateNotify)
    {
    }
}

/// <summary>
/// 设置能量结构界面开关激活状态事件通知
/// </summary>
public class PowerSubpanelNotifyEvent : BaseEvent
{
    public bool isOpen;
    public PowerSubpanelNotifyEvent() : base(EventDef.PowerSubpanelNotify)
    {
    }
}

public class ServerGetEvent : BaseEvent
{
    public string url;
    public int requestType;
    public ServerGetEvent() : base(EventDef.ServerGetEvent)
    {

    }
}

public class ContinueSelfCheckEvent : BaseEvent
{
    public ContinueSelfCheckEvent() : base(EventDef.ContinueSelfCheck)
    {
    }
}

public class PauseSelfCheckEvent : BaseEvent
{
    public PauseSelfCheckEvent() : base(EventDef.PauseSelfCheck)
    {
    }
}


#endregion

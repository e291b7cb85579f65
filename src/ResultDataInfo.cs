/*
 * Packed layout of a game result message: identifiers, an end reason in a fixed 512-byte buffer,
 * timing and round counters, per-round records, per-side scores, HP, warnings and hit totals, and
 * a fixed array of 22 per-robot entries.
 */
using System.Runtime.InteropServices;

//游戏结果数据信息推送命令
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ResultDataInfo
{
    //游戏结果唯一id
    public int webGameId;
    //游戏结果唯一id
    public long GameID;
    //游戏结束原因
    public byte gameOverReasonID;
    /// <summary>
    /// Marshalled inline as exactly 512 bytes right after the one-byte reason id; with Pack = 1
    /// there is no padding, so every later field's offset depends on this size.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
    public byte[] gameOverReason;
    //开始时间戳
    public long startTime;
    //此游戏一场持续时间戳
    public int durationTime;
    //当前比赛进行到第几场（注意比赛最多可以进行5场，这是个数值增加的）
    public byte gameOrder;
    //比赛应当进行多少场（淘汰赛3场, 循环赛2场 + 1场加时? 由总局数计算得出
    public byte total_round;
    //每局积分详情（最大保证比赛局数5场）目前架构为3场，暂时设定为7
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public int[] records;
    //当前比赛胜场队伍ID，这个是个数值增加的, 0为还是未产生胜场
    public byte winner;
    ////当前比赛红方积分数
    public int ScoreRed;
    //当前比赛蓝方积分数
    public int ScoreBlue;
    //当前比赛红方机器人总血量
    public int redCurrentHP;
    //当前比赛蓝方机器人总血量
    public int blueCurrentHP;
    //当前比赛红方redTotalHP
    public int redTotalHP;
    //当前比赛蓝方blueTotalHP
    public int blueTotalHP;
    //当前比赛红方机器人总犯规次数1
    public int redWarning1;
    //当前比赛红方机器人总犯规次数2
    public int redWarning2;
    //当前比赛红方机器人总犯规次数3
    public int redWarning3;
    //当前比赛蓝方机器人总犯规次数
    public int blueWarning1;
    /// <summary>
    /// Second and third blue warning totals, in the same order as the red trio above.
    /// </summary>
    public int blueWarning2;
    public int blueWarning3;
    //当前比赛红方机器人总子弹数
    public int redHits;
    //当前比赛蓝方机器人总子弹数
    public int blueHits;
    //当前比赛红方机器人击打大符总次数
    public int redRuneCount;
    //当前比赛蓝方机器人击打大符总次数
    public int blueRuneCount;
    /// <summary>
    /// The remaining counters come in red/blue pairs, except the shoot counts, which list both red
    /// values before both blue ones.
    /// </summary>
    public int redKillCount;
    public int blueKillCount;
    public int redDartHitCount;
    public int blueDartHitCount;
    public int redShootSmallCount;
    public int redShootBigCount;
    public int blueShootSmallCount;
    public int blueShootBigCount;
    //机器人被击打状态    
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotDataInfo[] RobotsInfo;
}

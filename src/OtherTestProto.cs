/*
 * Declares fixed byte layouts for event, status and delay-test messages, to be converted to and
 * from raw bytes by ProtoManager.StructToBytes and BytesToStruct. Every type uses sequential
 * layout with Pack = 1, so fields sit back to back with no padding and the size is the plain sum
 * of the field sizes. Several types pack small values into a byte or ushort and expose them as
 * properties that read and write bit ranges, either through ProtoManager's bit helpers or through
 * inline masks. Properties take no space in the layout; only fields do.
 */
using System;
using System.Runtime.InteropServices;



//血量改变的事件
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HP_change_event_t
{
    /*
     bit0 - bit3： id 什么id裁判系统原始id，1-7代表,R1-R7 B1 - B7
    bit4 - bit7 : reason, 血量变化类型
    0 : 装甲板,受到伤害 (包括装甲板受击，比如大装甲板1打击：+25血量，小装甲打击：+10； 装甲模块离线 ：-10血量，
    移动速度大于2.8m/s撞击：-10，移动速度大于1.6m/s撞击:-5血量，发射机构超射速：-10，，弹丸撞击超过20HZ : -10)
    1 ：弹丸撞击，这个事件表示弹丸从装甲板反弹走了
    2 ：撞击
    3 :机械射速扣血
    4 ：模块扣血[装甲板离线，电机堵转]
    5 ：裁判系统离线扣血
    6 ：装甲板热量（累计枪口热量超过上限3分钟7分钟60）
    7 ：飞镖
    8 : 飞镖倒计时20S
    9 : 能量机关击打错误反弹
    10: 能量机关击打超时
    */
    byte innerData;
    /// <summary>
    /// Low nibble of innerData. The setter clears bits 0-3, keeps the high nibble and keeps only
    /// the low 4 bits of value, so id = 0x1A stores 0xA.
    /// </summary>
    public byte id
    {
        get
        {
            return (byte)(innerData & 0x0f);
        }
        set
        {
            innerData &= 0xf0;
            innerData = (byte)(innerData | (value & 0x0f));
        }
    }
    /// <summary>
    /// High nibble of innerData. The setter clears bits 4-7 and ORs in value shifted left by 4, and
    /// the byte cast drops anything above bit 7, so only the low 4 bits of value survive. With id =
    /// 5 and type = 3, innerData is 0x35.
    /// </summary>
    public byte type
    {
        get
        {
            return (byte)(innerData >> 4);
        }
        set
        {
            innerData &= 0x0f;
            innerData = (byte)(innerData | (value << 4));
        }
    }
    /// <summary>
    /// Follows the single innerData byte: 1 + 2 + 4 + 4 gives an 11-byte record.
    /// </summary>
    public ushort hp;

    public float overflow;//剩余血量
    public uint cpuid;//车编号
}


//机器人开火的事件，哨兵
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class weapon_fire_event_t
{
    /// <summary>
    /// The record marshals to 18 bytes: two single-byte fields followed by four 4-byte fields.
    /// </summary>
    public byte shooterID;//发弹的机器人的ID
    public byte bullet_type;//枪口类型 0:1c , 1:17 , 2 42mm , 3 未知
    public float speed;//枪速
    public float frequency;//枪口热量
    public float angle;//射击角度[0,2pi]
    public uint timeStamp;//时间戳
}
//装甲板受击事件，哨兵
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class on_hit_event_t
{
    /// <summary>
    /// The record is 12 bytes, and attackSpeed starts at offset 1 because Pack = 1 adds no
    /// alignment padding.
    /// </summary>
    public byte onHitType;//受击类型 0:装甲板受击，1:弹丸撞击，2:撞击， 3:超射速，4模块掉线，5:裁判系统掉线，6:超热量35s,  7:飞镖打中(实时受击时被打击)
    public ushort attackSpeed;//受伤机器人的攻击速度
    public byte armorNumber;//受击装甲板编号: 0：f 1 ：l 2：b 3：r 4 ： up 5:down
    public float press;//受击强度,强度分级：1:0-10cm / s 装甲板反弹 2: 10-35cm / s 轻微撞击 3 : 35 - 55cm / s 中等撞击 4 : 55 - 100cm / s 剧烈撞击
    public uint timeStamp;//时间戳
}


/*********************************************************基地*********************************************************/

//状态查询命令 3号哨兵
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class order_server_event_t
{
    public byte orderServerType;//命令类型 0:buff状态 1:火控状态 2:飞镖发射站状态 3:比赛结果
    public byte buffid;//状态值

}

/*********************************************************************************************************************/
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotRfidData
{
    byte innerData1;
    /// <summary>
    /// Bits 0-4 of innerData1, read through a 5-bit mask (0x1F). This byte is shared with
    /// ifOffocoal (bit 5) and effect (bits 6-7), so each setter clears only its own bits. A value
    /// wider than its range is ORed in unmasked and spills into the fields above it.
    /// </summary>
    public byte type //bit0-bit4
    {
        get
        {
            // 读取位0-4的值，并返回一个byte类型
            return ProtoManager.GetBitValue(innerData1, 0, 5);

        }
        set
        {
            ProtoManager.SetBitValue(ref innerData1, value, 0, 5);
        }
    }
    public byte ifOffocoal //bit5
    {
        // 读取位5的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData1, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData1, value, 5, 1);
        }
    }
    /// <summary>
    /// Example: innerData1 = 0xB4 gives type 0x14, ifOffocoal 1 and effect 2.
    /// </summary>
    public byte effect //bit6-bit7
    {
        // 读取位 6-7的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData1, 6, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData1, value, 6, 2);
        }
    }
    /// <summary>
    /// Stored as one ushort, but CardId reads and writes bits 12-15 of it. The numeric value of
    /// time therefore includes the card bits, and setting CardId changes time.
    /// </summary>
    public ushort time;
    /// <summary>
    /// Marshalled inline as exactly 5 bytes, so the record is 8 bytes: innerData1, then time, then
    /// data.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] data;

    /// <summary>
    /// Example: time = 0xA123 gives CardId 10, and setting CardId = 3 turns time into 0x3123.
    /// </summary>
    public ushort CardId        //bit12-bit15
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(time, 12, 4);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref time, value, 12, 4);
        }
    }
}

/*********************************************************************************************************************/
// 模组数量
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MoudleNum
{
    /// <summary>
    /// Three bytes hold nine counters: innerData1 holds two 4-bit fields, innerData2 one 4-bit and
    /// two 2-bit fields, and innerData3 four 2-bit fields. Being a struct, a setter changes only
    /// the copy it is called on.
    /// </summary>
    byte innerData1;
    byte innerData2;
    byte innerData3;
    public byte smallStrikeNum
    {
        get
        {
            // 读取位0-3的值，并返回一个byte类型
            return ProtoManager.GetBitValue(innerData1, 0, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData1, value, 0, 4);
        }
    }
    public byte bigStrikeNum
    {
        get
        {
            // 读取位4-7的值，并返回一个byte类型
            return ProtoManager.GetBitValue(innerData1, 4, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData1, value, 4, 4);
        }
    }
    public byte lightBarNUm
    {
        get
        {
            // 读取位 0-3的值，并返回一个byte类型
            return ProtoManager.GetBitValue(innerData2, 0, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData2, value, 0, 4);
        }
    }
    public byte wifiNum
    {
        // 读取位 4-5的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData2, 4, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData2, value, 4, 2);
        }
    }
    /// <summary>
    /// Example: innerData2 = 0x9C gives lightBarNUm 12, wifiNum 1 and smallShootNum 2.
    /// </summary>
    public byte smallShootNum
    {
        // 读取位 6-7的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData2, 6, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData2, value, 6, 2);
        }
    }
    public byte bigShootNum
    {
        // 读取位 0-1的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData3, 0, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData3, value, 0, 2);
        }
    }
    public byte cameraNum
    {
        // 读取位2-3的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData3, 2, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData3, value, 2, 2);
        }
    }
    public byte rfidNum
    {
        // 读取位 4-5的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData3, 4, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData3, value, 4, 2);
        }
    }
    public byte uwbNum
    {
        // 读取位 6-7的值，并返回一个byte类型
        get
        {
            return ProtoManager.GetBitValue(innerData3, 6, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData3, value, 6, 2);
        }
    }
}


/*********************************************************************************************************************/
//操作员比赛过程数据信息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class robots_data_sync
{
    public byte progress;//比赛进度
    public ushort time_remain;//比赛剩余时间
    public uint utc;//系统Unix时间戳
    /// <summary>
    /// progress, time_remain and utc take the first 7 bytes, and robot follows them.
    /// </summary>
    public robot_data_sync robot;//机器人通用数据

}

/*********************************************************************************************************************/
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CONTROL_CMD_T
{
    public ushort opt_code; //操作码
    public ushort data;//操作对象
}

/*********************************************************************************************************************/

//Buff状态回复
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotBuffAck
{
    public ushort CmdID;//被查询的命令ID
    public ushort BuffMask;//Buff状态码
}

//本地时延检测下载开始
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownData
{
    public uint seq;
    /// <summary>
    /// curTime is 8 bytes here but 4 bytes in TestTimeDelayUpData. The download record is therefore
    /// 4 + 8 + 4 + 368 = 384 bytes and the upload record 380.
    /// </summary>
    public Int64 curTime;
    public uint wifiTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
    public byte[] data;
}

//本地时延检测下载结束
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownComplete
{
    public uint count;
}

//本地时延检测下载结果
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownRecord
{
    public uint globalDelay;
    public uint uartDelay;
    public byte uartLossCnt;
    public byte wifiLossCnt;
    /// <summary>
    /// 187 inline ushorts take 374 bytes, so with the 10 bytes before them the record is 384 bytes,
    /// the same as TestTimeDelayUpRecord.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 187)]
    public ushort[] wifiLossTab;
}

//本地时延检测上传开始应答
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpStartAck
{
    public uint count;
    public uint interval;
}

//本地时延检测上传数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpData
{
    public uint seq;
    public uint curTime;
    public uint wifiTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
    public byte[] data;
}

//本地时延检测上传结果
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpRecord
{
    public uint globalDelay;
    public uint uartDelay;
    public byte uartLossCnt;
    public byte wifiLossCnt;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 187)]
    public ushort[] wifiLossTab;
}

//比赛结果查询应答
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotResultAck
{
    public ushort CmdID;//被查询的命令ID
    /// <summary>
    /// The record is 3 bytes: the 2-byte CmdID, then this byte.
    /// </summary>
    public byte Winner;//0平局 1红方胜利 2蓝方胜利
}

// 机器人断电信息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotPowerStatus
{
    public byte robotid;    // 机器人ID
    public byte status;     // 机器人断电状态，0表示断电 1表示未断电
}

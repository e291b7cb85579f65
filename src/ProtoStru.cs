/*
 * Declares fixed-layout message bodies and headers for the protocol traffic between clients, a
 * controller and field devices. Each class or struct marked StructLayout(Sequential, Pack=1) lays
 * out its fields in declaration order with no padding, so its marshaled size is the plain sum of
 * its field sizes, and moving or retyping a field shifts every later offset. Several types pack
 * flags or 4-bit values into private byte or ushort fields and expose them through properties that
 * pass a start bit and a width to ProtoManager's get/set helpers. Those properties add no bytes to
 * the layout. ATTACKRUNE_STATUS and RobotLoginResult hold only constants and are not wire layouts.
 */
using System;
using System.Runtime.InteropServices;

//数据类
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirportControl
{   // 0 AirportPlane                        不同设备的中控模式
    /// <summary>
    /// The body is exactly 3 bytes, one per field, because Pack=1 leaves nothing between them.
    /// </summary>
    public byte	  planeId;                      // 0      maxorder[哪一号飞机] 1：1号飞机；2：2号飞机 	
    public byte	  state;						// 1			maxorder[急停状态] 0:默认正常状态；1急停状态	MC返回，控制机学校不需要返回
    public byte	  ctrlType;				   // 2			maxorder[控制方式] 0：中心机 1：遥控器ID标识1 2：遥控器ID标识2 3：遥控器ID标识3	
}

/// <summary>
/// The body is a single byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirportCalib
{ 
   public byte  airportId;
}
/***********************************************非串口研发部人员请不要修改**************************************************/
//次结构体只能被研发部r人员修改
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SafetySync
{
	/// <summary>
	/// Eleven single-byte fields give an 11-byte body. The order is id, then the connect, state and
	/// error bytes for the two lifts and the flycat, then the battery byte. Receivers read by
	/// position, so any reordering changes what each byte means.
	/// </summary>
	public byte	  id;
	public byte   lift1Connect;   
    public byte   lift2Connect; 
    public byte   flycatConnect;   
    public byte   lift1State; 
    public byte   lift2State; 
    public byte   flycatState;
	public byte   lift1Error; 
    public byte   lift2Error; 
    public byte   catError; 
    public byte   flycatBattery;   
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SafetyControlReq
{
	/// <summary>
	/// The body is 2 bytes: id at offset 0 and cmd at offset 1.
	/// </summary>
	public byte	  id;
	public byte   cmd;     
}

/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneStatusNotify
{
	/// <summary>
	/// The body is 24 bytes, and the int is unaligned because Pack=1 packs it right after the first
	/// byte. The offsets are robotid 0, energy 1-4, isFire 5, curbullet 6-7, maxbullet 8-9,
	/// curshoottime 10-13, fixshoottime 14-17, cdleft 18-21 and countleft 22-23.
	/// </summary>
	public byte robotid; 	// 所在机器人ID 1= 蓝方，11 = 红方（机器人数据发给自己的时候为0）
    public int energy; // 自身当前能量 用户自定义量纲
    public byte isFire; // 是否激活开火 0–未开火 1–开火
    public short curbullet; // 当前载弹量
    public short maxbullet; // 最大载弹量 
    public float curshoottime; //当前发射时间
    public float fixshoottime; //发射准备时间
	public float cdleft; // 当前冷却时间
    public ushort countleft; // 剩余发射次数 	
}

/*飞行器控制请求(由客户端调用) 典型控制指令如下：
0x00 一键起飞 仅在地勤飞机（客户端预留）
01：停放=0
02：待机=1发射=2撤袭=3复位=0
装填区升降=20 复位=20
装填区气缸=21 夹紧=1 放松=0
giro=22（待定）
*/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneCtrlReq
{
    /// <summary>
    /// The body is 2 bytes: robot id first, then the control code.
    /// </summary>
    public byte robotid; // 所在机器人ID 1= 蓝方，11 = 红方
    public byte controlCode; // 控制指令码
}

/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class TechRoboCtrlReq
{
	//客户端 → 协议机 ID：0x0101 
	//字节偏移量
	public ushort   custom_cmd;  //2 自定义控制指令
	/// <summary>
	/// After the 2-byte custom_cmd, robots_id sits at offset 2. The three floats follow unaligned
	/// at offsets 3, 7 and 11, so the body is 15 bytes.
	/// </summary>
	public byte    robots_id;  //1 被控机器人ID
	public float       x;		//3 x 坐标， 单位米
	public float	   y;      //4  y 坐标， 单位米
	public float	   z;      //+5 z 坐标， 单位米

}

//次结构等研发员允许客户修改
[StructLayout(LayoutKind.Sequential, Pack=1)]
//客户端 → 协议机 ID：0x0103 
public class TechRoboEmer
{
	/// <summary>
	/// The whole body is one 2-byte ushort.
	/// </summary>
	public ushort  robot_id; //1，被设置的机器人ID
}

/***********************************************非串口研发部人员请不要修改**************************************************/
//次结构等研发员允许客户修改
[StructLayout(LayoutKind.Sequential, Pack=1)]
//AI客户端上线请求 客户端 → 协议机 ID：0x0201 
public class AILoginReq
{
	/// <summary>
	/// ByValTStr embeds a fixed 22-character buffer inline. Under the default ANSI charset of
	/// StructLayout this takes 22 bytes. One slot holds the terminating null, so at most 21
	/// characters survive and longer names are truncated.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
	public string AI_name;//1 目前客户端用户名作为的密钥
}

//次结构等研发员允许客户修改
[StructLayout(LayoutKind.Sequential, Pack=1)]//AI客户端下线请求 客户端 → 协议机 ID：0x0202 
public class AILogoutReq
{
	/// <summary>
	/// This has the same 22-byte inline string layout as AILoginReq, so login and logout bodies are
	/// byte-for-byte alike in shape.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
	public string AI_name;//1 目前客户端用户名作为的密钥
}

//次结构等研发员允许客户修改
[StructLayout(LayoutKind.Sequential, Pack=1)]//AI客户端控制请求 客户端 → 协议机 ID：0x0203 
public class AICtrlReq
{
	/// <summary>
	/// This has the same 15-byte layout as TechRoboCtrlReq: ushort at 0-1, byte at 2, then floats
	/// at 3, 7 and 11.
	/// </summary>
	public ushort   custom_cmd;  //2 自定义控制指令
	public byte    robots_id;  //1 被控机器人ID
	public float       x;		//3 x 坐标， 单位米
	public float	   y;      //4  y 坐标， 单位米
	public float	   z;      //+5 z 坐标， 单位米
}


/// <summary>
/// The body is 16 bytes: robot_id 0-1, robot_hp 2-3, then x, y and z at offsets 4, 8 and 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]//AI客户端控制请求 客户端 → 协议机 ID：0x0204 
public class AIDataSync
{
	public ushort robot_id;   //2  机器人ID
	public ushort robot_hp;   //2  机器人血量
	public float    x;   	   //4  位置 x 坐标，单位m
	public float    y;   	   //4  位置 y 坐标，单位m	
	public float    z;   	   //4  位置 z 坐标，单位m	
}


//次结构等研发员允许客户修改
[StructLayout(LayoutKind.Sequential, Pack=1)]//裁判系统机器人下线指令 客户端 → 协议机 ID：0x0103 
public class AIRoboEmer
{
	/// <summary>
	/// This has the same 2-byte body as TechRoboEmer.
	/// </summary>
	public ushort  robot_id; //1，被设置的机器人ID
}


/***********************************************非串口研发部人员请不要修改**************************************************/
/*
@ 0x0302	Road Point Action Info
来及停车标命令 客户端	-> 协议机
机制说明：（已不使用）字节偏移量
0		0为无卡牌，1为卡牌1，(IO-ADC-1)， ⋯，5  F05.3.x代码改为：F05.3.xx，一直不用，现延后补充为绊桩位置
*/

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RFIDEffectSync
{
    /// <summary>
    /// ByValArray embeds each array inline with no length prefix. red fills offsets 0-5 and blue
    /// fills 6-11, for a 12-byte body.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray,SizeConst=6)] 
    public byte[] red; // 红方，6个位置的状态
    [MarshalAs(UnmanagedType.ByValArray,SizeConst=6)] 
    public byte[] blue; // 蓝方，顺序同红方
}

//伤害核
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RobotHurtData
{
	/// <summary>
	/// The body is four 32-bit ints, 16 bytes, at offsets 0, 4, 8 and 12.
	/// </summary>
	public int robotID; // 机器人ID
    public int val; // 伤害
    public int hitType; // 被打类型0-装甲板1-基地2-己方机器人3-碰撞4-超射速5-超热量
    public int strikeId; // 飞弹ID
}

//辅助信息
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SundryInfo
{
	/// <summary>
	/// The layout is ten flag bytes at 0-9, four floats at 10-25, a 25-byte red block at 26-50 and
	/// a matching blue block at 51-75, for 76 bytes in total.
	/// </summary>
	public byte redHasGuard; // 红方是否拥有前哨站
	public byte redHasShield; // 红方是否有护盾
	public byte blueHasGuard; // 蓝方是否拥有前哨站
	public byte blueHasShield; // 蓝方是否有护盾
	public byte redGuardAlive; // 红方前哨站是否存活
	public byte blueGuardAlive; // 蓝方前哨站是否存活
	public byte redHasAirplane; // 红方是否有飞机
	public byte blueHasAirplane; // 蓝方是否有飞机
	public byte redAirplaneAlive; // 红方飞机在机库里还是在起飞过程中
	public byte blueAirplaneAlive; // 蓝方飞机在机库里还是在起飞过程中
	public float fixAirplaneEnergy; // 飞机发射消耗的能量
	public float fixAirplaneShootime; // 飞机发射耗时	
	public float curRedDefenceTime; // 红方剩余基地防御时间
	public float curBlueDefenceTime; // 蓝方剩余基地防御时间
	//冗余是因为以后可能要注明机器人类型
	public int redShield; // 红方当前护盾值
	public int redGuardBullets; // 红方前哨站发弹数量
	public int redSupplyBullets; // 红方补给站发弹数量
	public int redAirplaneEnergy; // 红方飞机当前能量
	public int redAirplaneBullets; // 红方飞机弹药发射数量
	public byte redAirplanePowerOn; // 红方飞机动力状态	
	public float redAirplaneShootime; // 红方飞机射速
	public int blueShield; // 蓝方当前护盾值
	public int blueGuardBullets; // 蓝方前哨站发弹数量
	public int blueSupplyBullets;
	public int blueAirplaneEnergy; // // 添加 飞机当前能量
	public int blueAirplaneBullets; // // 添加 飞机剩余弹药
	public byte blueAirplanePowerOn; // // 添加 是否激活推进
	public float blueAirplaneShootime; // 蓝方飞机射速
}

	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class SiloCtrlReq
	{
		/// <summary>
		/// The body is 3 bytes: teamid, controlCode, then target.
		/// </summary>
		public byte teamid; 		  // 所属阵营 1：己方  2：敌方
		public byte controlCode;//3
		public byte target;//4    // 发送目标  1：哨兵  3：任务机
		
	}
/***********************************************研发部人员请不要修改**************************************************/
//定义 客户端- 中控 通用串口协议结构
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ProtoClientHeader
{
	//使用通用扩展时的切分方式
	public byte   prefix; //1
	/// <summary>
	/// The header is 7 bytes: prefix 0, receiver_id 1, sender_id 2, cmd_type 3-4 and data_length
	/// 5-6. The two ushorts are unaligned because Pack=1 leaves no padding.
	/// </summary>
	public byte   receiver_id; //1
	public byte   sender_id; //1
	public ushort cmd_type; //2
	public ushort data_length; //2
}

/***********************************************研发部人员请不要修改**************************************************/
//定义 中控-任务机-步兵-哨兵 v3 串口协议结构
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ProtoV3Header
{
	//使用通用扩展时的切分方式
	public byte flag;
	/// <summary>
	/// data_length starts right after the 1-byte flag at offset 1, and seq_num follows at 3. The
	/// sizes of the three embedded property fields decide where cmd_id and crc8 land.
	/// </summary>
	public ushort data_length;
	public ushort seq_num;
	public robot_property_t robot;
	public module_propert_t receiver;
	public module_propert_t sender;
	public ushort cmd_id;
	public byte crc8;
}

public class ATTACKRUNE_STATUS
{
	/// <summary>
	/// These are plain constants, not a marshaled layout. Because they are byte constants they
	/// compare with byte status fields without conversion.
	/// </summary>
	public const byte Disable = 0;//	不可激活
	public const byte Available = 1; //可激活
	public const byte Activating = 2;//激活中
	public const byte Achieved = 3;//已激活
}





/***********************************************非串口研发部人员请不要修改**************************************************/
//0x001D	能量机关Buff数据
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct main_buff_t
{
	/// <summary>
	/// The body is 17 bytes: down_data 0-5, up_data 6-9, old_buff_countdown 10-11,
	/// new_buff_countdown 12-13, the private packed byte 14, and the two harm-rate bytes 15 and 16.
	/// </summary>
	public tMainBuffDownLinkData down_data;
	public tMainBuffUpLinkData up_data;
	public ushort old_buff_countdown; // 上一次激活后的io延迟计时
    public ushort new_buff_countdown; // 本次激活后的io延迟计时
    /// <summary>
    /// This private byte is still marshaled at offset 14. old_buff_team_id uses start 0 width 4 and
    /// new_buff_team_id uses start 4 width 4, so each is limited to 0-15. Taking bit 0 as least
    /// significant, as the up-link bit table does, a value of 0x52 reads back as old 2 and new 5.
    /// </summary>
    byte innerData1; // 上一个激活的机器人，可为空。普通占用上1/4。大符占1/2

    /// <summary>
    /// Because main_buff_t is a struct, this setter changes only the copy it is called on. Assign
    /// through the variable or field that will be marshaled, not through a value returned by a
    /// method or property.
    /// </summary>
    public byte old_buff_team_id
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 0, 4); }
    } // 本次激活的机器人，可为空。普通占用下1/4，大符占1/2。激活时为0空值，存活为超数值1，亡逻辑1。
    public byte new_buff_team_id
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 4, 4); }
    }
	/// <summary>
	/// Each rate is a single byte, so it ranges over 0-255.
	/// </summary>
	public byte r_extra_harm_rate; // 红方能量机关对受击者的额外伤害加成，百分比制
	public byte b_extra_harm_rate; // 蓝方能量机关对受击者的额外伤害加成
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMainBuffDownLinkData // 中控下行数据
{
    /// <summary>
    /// The body is 6 bytes: the packed byte 0, switchtime 1, reset 2, version 3 and remainTime 4-5.
    /// status uses the low 4-bit slot and robotID the high one.
    /// </summary>
    byte innerData1; // 经过压缩后的下行信息

    public byte status
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 0, 4); }
    } // 对应位置的能量机关status，详见下方定义

    public byte switchtime; // 引发变化的时间播报
    public byte reset; // io请求的强行重置开关
    public byte version; // io版本号，发布版每赛季自增，非发布版前将个位数统一设置为9

    /// <summary>
    /// This ushort is unaligned at offsets 4-5 and ranges over 0-65535.
    /// </summary>
    public ushort remainTime; // io距离发布版的离赛时间，i.e.训练时间
    /// <summary>
    /// robotID is declared after remainTime but has no storage of its own; it reads and writes bits
    /// 4-7 of the byte at offset 0.
    /// </summary>
    public byte robotID
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 4, 4); }
    } // 下行的机器人ID，0为空值，1及以上为活动的ID
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMainBuffUpLinkData // 中控上行数据
{
    /// <summary>
    /// These are four private packed bytes, 4 bytes in all. Each byte carries two 4-bit slots at
    /// start 0 and start 4, matching the bit table below.
    /// </summary>
    byte innerData1;
    byte innerData2;
    byte innerData3;
    byte innerData4; // 经过压缩后的上行信息
    /*
    bit 0-3: 当前随机数1
    bit 4-7: 当前随机数2
    bit 8-11: 当前随机数3
    bit 12-15: 当前随机数4
    bit 16-19: 当前随机数5
    bit 20-23: 保留位
    bit 24-27: 回合制
    bit 28-31: 扳击计数
    */

    public byte random0
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 0, 4); }
    } // 0为空值

    public byte random1
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 4, 4); }
    }

    public byte random2
    {
        get { return ProtoManager.GetBitValue(this.innerData2, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData2, value, 0, 4); }
    } // 0为空值

    public byte random3
    {
        get { return ProtoManager.GetBitValue(this.innerData2, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData2, value, 4, 4); }
    }

    public byte random4
    {
        get { return ProtoManager.GetBitValue(this.innerData3, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData3, value, 0, 4); }
    } // 0为空值

    /// <summary>
    /// Bits 20-23 are exposed as a property even though they are reserved, so writing it changes
    /// the upper slot of the third byte.
    /// </summary>
    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(this.innerData3, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData3, value, 4, 4); }
    } // 保留

    /// <summary>
    /// round is 4 bits wide, so the counter wraps from 15 back to 0. A reader that compares rounds
    /// must allow for that wrap.
    /// </summary>
    public byte round
    {
        get { return ProtoManager.GetBitValue(this.innerData4, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData4, value, 0, 4); }
    } // 主控提供的递增计数，据此判断当前回合

    /// <summary>
    /// beHit also holds only 0-15. A receiver that detects hits by a change in value would see 16
    /// hits between two reads as no change.
    /// </summary>
    public byte beHit
    {
        get { return ProtoManager.GetBitValue(this.innerData4, 4, 4); }
        set { ProtoManager.SetBitValue(ref this.innerData4, value, 4, 4); }
    } // 主控提供的被打击计数，变化时意味受击
}






/***********************************************非串口研发部人员请不要修改**************************************************/
//0X0024	能量机关状态数据
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct energy_state_upload_t
{
    /// <summary>
    /// The body is 8 bytes: state 0, the packed error byte 1, rotate_deg 2-3 and rotate_speed 4-7.
    /// </summary>
    public byte state; // 自身状态，status器中的三种正常状态1、2、3

    /// <summary>
    /// armor_0 to armor_4 take one bit each at starts 0-4, and reserve takes starts 5-6. No
    /// property reads or writes the top bit.
    /// </summary>
    byte inner_error_state; // 压缩位信息

    public byte armor_0
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 0, 1); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 0, 1); }
    } // 0号装甲板的离线状态，离线亮1，否则为0

    public byte armor_1
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 1, 1); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 1, 1); }
    } // 1号装甲板状态

    public byte armor_2
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 2, 1); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 2, 1); }
    } // 2号装甲板状态

    public byte armor_3
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 3, 1); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 3, 1); }
    } // 3号装甲板状态

    public byte armor_4
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 4, 1); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 4, 1); }
    } // 4号装甲板状态

    /// <summary>
    /// With width 2 this property holds 0-3. Larger values cannot fit the slot.
    /// </summary>
    public byte reserve
    {
        get { return ProtoManager.GetBitValue(this.inner_error_state, 5, 2); }
        set { ProtoManager.SetBitValue(ref this.inner_error_state, value, 5, 2); }
    } // 保留值

    /// <summary>
    /// A ushort keeps the angle in 0-65535.
    /// </summary>
    public ushort rotate_deg; // 砖块距离上次状态逻辑归零之后的旋转角度
    public float rotate_speed; // 角速度，状态2转速为正，状态3转速为负
}





/***********************************************非串口研发部人员请不要修改**************************************************/
//0x0020	存取弹机构数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineDownLinkData // 中控下行数据
{
    /// <summary>
    /// The body is 5 bytes. status is the 1-bit slot at start 0, and reserved0 covers the other 7
    /// bits, values 0-127, so together they span the whole byte.
    /// </summary>
    byte innerData1;

    public byte status
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 0, 1); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 0, 1); }
    } // 弹匣状态，0为存弹，1为取弹

    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(this.innerData1, 1, 7); }
        set { ProtoManager.SetBitValue(ref this.innerData1, value, 1, 7); }
    } // 保留位，异或值计算时需要

    /// <summary>
    /// This count sits unaligned at offsets 1-2, and push_bullets at 3-4.
    /// </summary>
    public ushort apped_bullets; // 弹匣总弹药量
    public ushort push_bullets; // 弹匣内弹药量
}



/***********************************************非串口研发部人员请不要修改**************************************************/
//0x0101	弹匣前推控制	中控-弹匣
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SetSupplyStateReq
{
	/// <summary>
	/// The body is 3 bytes: a 2-byte reportTime, then reportReq at offset 2.
	/// </summary>
	public ushort reportTime; // 模块探测反馈时间
	public byte reportReq; // 探测状态上报请求
}




/***********************************************非串口研发部人员请不要修改**************************************************/
//0x0105	弹匣全部状态上报	弹匣-中控
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyReport
{
	/// <summary>
	/// fail_state is public, and its eight properties each own one distinct bit, starts 0 through
	/// 7. Writing fail_state directly sets all eight flags at once, and the whole body is 4 bytes.
	/// </summary>
	public byte fail_state;
	public byte BulletGear0{
		get{return ProtoManager.GetBitValue(fail_state,0,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 0, 1);}
	}
	public byte BulletGear1{
		get{return ProtoManager.GetBitValue(fail_state,1,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 1, 1);}
	}
	public byte Loadselector0{
		get{return ProtoManager.GetBitValue(fail_state,2,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 2, 1);}
	}
	public byte Box0{
		get{return ProtoManager.GetBitValue(fail_state,3,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 3, 1);}
	}
	public byte Box1{
		get{return ProtoManager.GetBitValue(fail_state,4,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 4, 1);}
	}
	public byte Box2{
		get{return ProtoManager.GetBitValue(fail_state,5,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 5, 1);}
	}
	public byte Relase{
		get{return ProtoManager.GetBitValue(fail_state,6,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 6, 1);}
	}
	public byte Scales{
		get{return ProtoManager.GetBitValue(fail_state,7,1);}
		set{ProtoManager.SetBitValue(ref fail_state, value, 7, 1);}
	}
	/// <summary>
	/// These three bytes follow the packed flags at offsets 1, 2 and 3.
	/// </summary>
	public byte state;
	public byte box_readyNum;
	public byte box_freedNum;
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyReloadReq
{									// 上载弹请求					客户端-中控
	/// <summary>
	/// The body is a single byte.
	/// </summary>
	public byte reloadEnable;			
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyReloadAck
{								// 上载弹请求响应				中控-客户端
	/// <summary>
	/// The body is 2 bytes: isAccept at 0 and action at 1.
	/// </summary>
	public byte isAccept;						// 是否接受
	public byte action;							// 当前进行动作
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyFreedReq
{									// 释放机构请求				客户端-中控
	public byte boxFreedNum;							// 小车序号
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyFreedAck
{									// 释放机构请求响应			中控-客户端
	public byte isAccept;						// 是否接受
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyExportReq
{								// 上弹交换请求机构			    客户端-中控
	/// <summary>
	/// The body is one byte; 0x00 and 0x01 select the two directions noted beside it.
	/// </summary>
	public byte exportEnable;										// 0x00为换出  0x01伸出
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyExportAck
{								// 上弹交换请求响应机构		中控-客户端
	/// <summary>
	/// The body is 2 bytes, the state before the operation first and the state after it second.
	/// </summary>
	public byte lastState;										// 操作前状态
	public byte nowState;										// 操作后状态
}

/// <summary>
/// These request and response classes declare no fields, so they carry no payload values of their
/// own.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyClearScaleReq
{									// 清除称重请求				客户端-弹匣
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyClearScaleAck
{									// 清除称重请求响应			弹匣-客户端
}

/***********************************************非串口研发部人员请不要修改**************************************************/
//0x0111	贴字装置状态数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseShellStatus // 壳子状态数据
{
    /// <summary>
    /// The body is 4 bytes. innerdata1 carries base_status in bits 0-3 and motor one in bits 4-6.
    /// innerdata2 carries motor two in bits 0-2 and motor three in bits 4-6, leaving bits 3 and 7
    /// without a property. reserved0 and reserved2 are plain bytes at offsets 2 and 3.
    /// </summary>
    public byte innerdata1;
    public byte innerdata2;
    public byte reserved0;
    public byte reserved2;

    /// <summary>
    /// With width 4 this holds 0-15. The raw innerdata bytes are public too, so direct writes
    /// bypass these properties.
    /// </summary>
    public byte base_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata1, 0, 4); }
        set { ProtoManager.SetBitValue(ref this.innerdata1, value, 0, 4); }
    }

    public byte base_moto_one_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata1, 4, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata1, value, 4, 1); }
    }

    public byte base_moto_one_block_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata1, 5, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata1, value, 5, 1); }
    }

    public byte base_moto_one_online_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata1, 6, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata1, value, 6, 1); }
    } // 电机1的各项状态

    /// <summary>
    /// Motor two starts again at bit 0, but of the second byte, and motor three starts at bit 4 of
    /// that same byte.
    /// </summary>
    public byte base_moto_two_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 0, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 0, 1); }
    }

    public byte base_moto_two_block_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 1, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 1, 1); }
    }

    public byte base_moto_two_online_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 2, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 2, 1); }
    } // 电机2的各项状态

    public byte base_moto_three_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 4, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 4, 1); }
    }

    public byte base_moto_three_block_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 5, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 5, 1); }
    }

    public byte base_moto_three_online_status
    {
        get { return ProtoManager.GetBitValue(this.innerdata2, 6, 1); }
        set { ProtoManager.SetBitValue(ref this.innerdata2, value, 6, 1); }
    } // 电机3的各项状态
}







/***********************************************非串口研发部人员请不要修改**************************************************/
//【飞机上报禁用状态】中控-飞机
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneParkingAck
{
	/// <summary>
	/// The body is 3 bytes: a 2-byte reportPeriod, then ackNow at offset 2.
	/// </summary>
	public ushort reportPeriod;
	public byte ackNow;
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirPlaneParkLed
{
	/// <summary>
	/// The whole body is one 4-byte unsigned int.
	/// </summary>
	public uint rgb;
}

/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneParkingCalib
{
	public byte calib_cmd;
}

/***********************************************非串口研发部人员请不要修改**************************************************/
//【飞机控制请求】中控-飞机
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirPlaneParkingControl
{
	/// <summary>
	/// The body is 3 bytes: ctrl, state, then energy.
	/// </summary>
	public byte ctrl;
    public byte state;
	public byte energy;
}

/***********************************************非串口研发部人员请不要修改**************************************************/
//【飞机上报禁用状态】飞机-中控
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneParkingStatus
{
    /// <summary>
    /// The body is 52 bytes: three status bytes at 0-2, initArr at 3-26, deltaArr at 27-50 and the
    /// packed error byte at 51.
    /// </summary>
    public byte bSystemNormal; // 系统是否死亡，仅作数据冗余
    public byte status; // 该数据永远为1
    public byte ctrlType; // 反馈控制方式
    /// <summary>
    /// Each ByValArray embeds six 4-byte ints inline, 24 bytes per array.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] initArr; // 敏感器初始值
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] deltaArr;

    /// <summary>
    /// This private byte is still marshaled last. weight0-weight3 use bits 0-3 and wind0-wind1 use
    /// bits 4-5; bits 6 and 7 have no property.
    /// </summary>
    byte errorCode; // 0-3： 当前故障称重器ID，4-5： 当前风扇或传动机构故障

    public byte weight0
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 0, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 0, 1); }
    }

    public byte weight1
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 1, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 1, 1); }
    }

    public byte weight2
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 2, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 2, 1); }
    }

    public byte weight3
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 3, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 3, 1); }
    }

    public byte wind0
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 4, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 4, 1); }
    }

    public byte wind1
    {
        get { return ProtoManager.GetBitValue(this.errorCode, 5, 1); }
        set { ProtoManager.SetBitValue(ref this.errorCode, value, 5, 1); }
    }
}
//【举升机构上报电梯状态】升降装置-中控
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorReport
{
	/// <summary>
	/// The body is 5 bytes: error at 0, state at 1-2 and fail at 3-4.
	/// </summary>
	public byte error; // 转接区机构是否离线，全离线为1，否则为0

    public ushort state; // 9个转接电梯状态：0为在最顶上，1为在最底下
    public ushort fail;

    /// <summary>
    /// elevator_0 to elevator_8 pass starts 0 through 8 with width 1, so the nine flags sit in bits
    /// 0-8 of state and bits 9-15 are not exposed. The properties are ushort-typed, but each holds
    /// only 0 or 1.
    /// </summary>
    public ushort elevator_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 0, 1); }
    }

    public ushort elevator_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 1, 1); }
    }

    public ushort elevator_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 2, 1); }
    }

    public ushort elevator_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 3, 1); }
    }

    public ushort elevator_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 4, 1); }
    }

    public ushort elevator_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 5, 1); }
    }

    public ushort elevator_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 6, 1); }
    }

    public ushort elevator_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 7, 1); }
    }

    public ushort elevator_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.state, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.state, value, 8, 1); }
    } // 各装置的状态

    /// <summary>
    /// elevatorFail_n reads bit n of fail just as elevator_n reads bit n of state. The same index
    /// therefore points to the same bit position in both words.
    /// </summary>
    public ushort elevatorFail_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 0, 1); }
    }

    public ushort elevatorFail_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 1, 1); }
    }

    public ushort elevatorFail_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 2, 1); }
    }

    public ushort elevatorFail_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 3, 1); }
    }

    public ushort elevatorFail_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 4, 1); }
    }

    public ushort elevatorFail_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 5, 1); }
    }

    public ushort elevatorFail_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 6, 1); }
    }

    public ushort elevatorFail_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 7, 1); }
    }

    public ushort elevatorFail_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.fail, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.fail, value, 8, 1); }
    } // 故障情况直播，0为无故障，1为有故障
}

//【举升机构单独控制请求】中控-升降装置
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ElevatorReq_ControlSingle
{
	/// <summary>
	/// The body is 2 bytes. index selects one of nine positions, 0-8.
	/// </summary>
	public byte index; // 0-8把9个电梯按顺序排好
    public byte control; // 上为1，下为0
}

//【举升机构整体控制请求】中控-升降装置
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorReq_ControlAll
{
    /// <summary>
    /// The body is a 2-byte word. elevator_n maps to bit n, the same positions that
    /// ElevatorReport.state uses, and bits 9-15 have no property.
    /// </summary>
    public ushort control;

    public ushort elevator_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 0, 1); }
    }

    public ushort elevator_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 1, 1); }
    }

    public ushort elevator_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 2, 1); }
    }

    public ushort elevator_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 3, 1); }
    }

    public ushort elevator_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 4, 1); }
    }

    public ushort elevator_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 5, 1); }
    }

    public ushort elevator_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 6, 1); }
    }

    public ushort elevator_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 7, 1); }
    }

    public ushort elevator_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(this.control, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref this.control, value, 8, 1); }
    } // 各装置的朝向，上为1，下为0
}

/***********************************************非串口研发部人员请不要修改**************************************************/
//【改装静态数据段】中控-升降装置
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorNotify
{
    /// <summary>
    /// The whole body is one 4-byte unsigned int.
    /// </summary>
    public uint state;
} // 全0为默认方案，全1代表只处理左路数据

/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【高台机构控制请求】中控->高台
public class LiftControlReq
{
    /// <summary>
    /// The body is a single command byte.
    /// </summary>
    public byte cmd; // cmd=3：5秒后开始，cmd=4：暂停，cmd=13：静止测试，cmd=14：复位
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【高台机构上报升降状态】高台->中控
public class LiftReport
{
	/// <summary>
	/// The body is 3 bytes: error, ctrlType, then state.
	/// </summary>
	public byte	error; // 左右升降都异常为0，否则为1
    public byte ctrlType; // 0：程序自动运作，1：简易模式，2：维修模式
    public byte state; // cmd=3置1，cmd=4置2，cmd=13置5，cmd=14切回高台静止状态，20-21抬进取走时置3，现在是静置
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【投放机构控制请求】中控->投放机构
public class FlycatControlReq
{
    /// <summary>
    /// The body is a single command byte.
    /// </summary>
    public byte cmd; // 持续发送，回复由0变为1停止，储弹失败则停止，每帧做最新的请求
    // 0-12为状态机，13为滑台动作，14为投进动作，15为复位动作，
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【投放机构上报弹药投弹状态】投放机构->中控
public class FlycatReport
{
	/// <summary>
	/// The body is 4 bytes. If battery holds the voltage times ten, as its note says, one byte caps
	/// it at 25.5 and a raw 126 reads as 12.6.
	/// </summary>
	public byte	error; // 该区机构是否离线，全离线为1，否则为0
    public byte ctrlType; // 0：程序自动运作，1：简易模式，2：维修模式
    public byte state; // 状态机直接回馈，cmd=13或14时做切换，15和运动到非0点均不存在停留
    public byte battery; // 电池电压（已乘10）
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【高台机构上报防护状态】高台->防护
public class LiftAck
{
	/// <summary>
	/// The body is a single byte.
	/// </summary>
	public byte state; // 0：1#双侧卫星卡合防护，1：1#单侧卫星卡合，2：中继台上抬防护
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//【聚窝机构上报防护状态】聚窝->防护
public class FlycatAck
{
	/// <summary>
	/// The body is a single byte.
	/// </summary>
	public byte state; // 0：聚材机构保护
}
/***********************************************非串口研发部人员请不要修改**************************************************/
//机器人登录请求成功码
public class RobotLoginResult
{
	/// <summary>
	/// These are plain int constants, not a marshaled layout. Being non-negative constants, they
	/// convert implicitly to the uint RobotLoginAck.result when compared.
	/// </summary>
	public const  int LOGIN_OK = 0;
	public const  int LOGIN_ALREADY_EXISTS = 1;
    public const  int LOGIN_PERMISSION_DENIED = 2;
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//机器人登录请求
public class RobotLoginReq
{
	/// <summary>
	/// The body is 8 bytes, two 4-byte unsigned ints.
	/// </summary>
	public uint robotIdentifier;
	public uint robot_version;
}
/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
//服务器端登录响应
public class RobotLoginAck
{
	/// <summary>
	/// The whole body is one 4-byte unsigned int.
	/// </summary>
	public uint result;
}

/***********************************************非串口研发部人员请不要修改**************************************************/
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class student_custom
{
	/// <summary>
	/// The body is 13 bytes: three floats at offsets 0, 4 and 8, then mask at 12.
	/// </summary>
	public float data_0;
	public float data_1;
	public float data_2;
	public byte mask;
}

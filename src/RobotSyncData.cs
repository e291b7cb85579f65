/*-------------------------------------------------------------
* 服务器通知客户端机器人信息
--------------------------------------------------------------*/
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 leaves no padding, so offsets run straight on: userid 0, curhp 2, voltage 4, current 8,
/// rssi 12, curPower 13. Floats and ints can therefore start at odd offsets, and both ends need
/// identical field order and widths.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RobotSyncData
{
    ///////////////////////////通用////////////////////////////////
	public ushort userid; //! ID
	/// <summary>
	/// Stored as ushort, so the range is 0 to 65535 and it cannot go negative.
	/// </summary>
	public ushort curhp; //!当前血量
	public float voltage; //!电压
	public float current; //!电流

	/// <summary>
	/// A single byte, range 0 to 255.
	/// </summary>
	public byte rssi;// WiFi信号强度
    ////////////////////////////////////////////
    /////////////process监控机制所需数据////////
	public float curPower;//!当前功率
	/// <summary>
	/// A byte at offset 17 between two floats; cachePower follows at 18.
	/// </summary>
	public byte warningCredit;//!超功率警告
	public float cachePower;	//!超级电容当前能量
	//! 小弹道 (小于 20 毫米弹丸)射击机构 1
	public float curSmallSpeed1;	//! 当前小弹道射击机构 1 弹丸射速
	/// <summary>
	/// First small shooter block: four floats and two ints, 24 bytes from offset 22 to 45.
	/// </summary>
	public float curSmallFreq1;	//! 当前小弹道射击机构 1 弹丸射频
	public float curSmallHeatEnergy1;	//! 当前小弹道射击机构 1 热量
	public float curSmallHeatEnergyCoolRate1; //! 当前小弹道射击机构 1 热量冷却速度
	public int smallShootNum1;		//! 当前小弹道射击机构 1 弹丸发射次数
	public int smallLeftBulletsNum1; //当前小弹道射击机构1 弹丸剩余数量

	//! 小弹道 (小于 20 毫米弹丸)射击机构 2
	public float curSmallSpeed2;	//! 当前小弹道射击机构 2 弹丸射速
	/// <summary>
	/// The second small shooter repeats the first block's six fields in the same order, starting at
	/// offset 46.
	/// </summary>
	public float curSmallFreq2;	//! 当前小弹道射击机构 2 弹丸射频
	public float curSmallHeatEnergy2;	//! 当前小弹道射击机构 2 热量
	public float curSmallHeatEnergyCoolRate2; //! 当前小弹道射击机构 2 热量冷却速度
	public int smallShootNum2;		//! 当前小弹道射击机构 2 弹丸发射次数
	public int smallLeftBulletsNum2; //当前小弹道射击机构 2 弹丸剩余数量
	//! 大弹道 (大于 20 毫米弹丸)射击机构
	public float curBigSpeed;	//! 当前大弹道射击机构弹丸射速
	/// <summary>
	/// The big shooter block starts at offset 70 with curBigSpeed, has the same four-float, two-int
	/// shape and ends at 93.
	/// </summary>
	public float curBigFreq;		//!当前大弹道射击机构弹丸射频
	public float curBigHeatEnergy;	//!当前大弹道射击机构热量
	public float curBigHeatEnergyCoolRate; //当前大弹道射击机构热量冷却速度
	public int bigBulletsShootCnt;	  //当前大弹道射击机构弹丸发射次数
	public int bigLeftBulletCnt;      //当前大弹道射击机构弹丸剩余次数
	/// <summary>
	/// curExp is at offset 94 and byAttackTotal at 98; the single-byte fields start at 102.
	/// </summary>
	public float curExp;		    //当前积分
	public int byAttackTotal;		//总伤害值
	//击杀者Id
	public byte murderId;
	//! 连接状态，“0x01：在线；0x00：离线” 底盘
	public byte power;
	//声光卡数量
	public byte rfidNum;
	//RFID卡状态
	public byte rfid0;
	/// <summary>
	/// Two fixed state slots are present whatever rfidNum holds.
	/// </summary>
	public byte rfid1;
	//！血量红色卡数量;
	public byte bloodNum;
	//！血量红色卡状态
	public byte blood0;
	/// <summary>
	/// Three blood slots are sent regardless of bloodNum.
	/// </summary>
	public byte blood1;
	public byte blood2;
	//！反击数量。蓝色卡数量
	public byte shooterDetectNum;
	//！反击蓝卡状态
	public byte shooterDetect0;
	/// <summary>
	/// Three detection slots are sent regardless of shooterDetectNum.
	/// </summary>
	public byte shooterDetect1;
	public byte shooterDetect2;
	//！反击蓝卡有效状态，牵扯到灯效和扣血
	public byte hasshooterDetect0;
	public byte hasshooterDetect1;
	public byte hasshooterDetect2;
	//! UWB定位系统数量
	public byte uwbNum;
	// UWB定位系统状态
	public byte uwb;
	//！打击系统卡数量
	public byte strikeNum;
	// 打击系统状态
	public byte strike0;
	/// <summary>
	/// Ten strike state bytes, strike0 to strike9, are present regardless of strikeNum.
	/// </summary>
	public byte strike1;
	public byte strike2;
	public byte strike3;
	public byte strike4;
	public byte strike5;
	public byte strike6;
	public byte strike7;
	public byte strike8;
	public byte strike9;
	//! 摄像头系统数量
	public byte cameraNum;
	// 摄像头系统状态
	public byte camera;
	//！电容数量
	public byte capNum;
	//!电容系统状态
	public byte cap;

    //！机器人复活是否需要RFID卡状态
    public byte RebornRFID;

	///////////////////////////感知系统////////////////////////////////

	//！卡在绝对坐标系下的三维坐标和角度值。
	public float x;
	public float y;
	public float z;
	public float compass;
	//! 自定义数组类型
	public float coustomData1;
	public float coustomData2;
	public float coustomData3;

	//! 碰撞传感器触发标志
    public byte mask;

	//! RTS DATA
	public hp_change_detail_val rtsDmgData;

	//! 当前所处的等级
	public int current_performance_point;
	//! 血量上限的提高
	public int hpLevel;
	//! 底盘功率上限提升
	public int chassisPowerLevel;
	//! 射击热量上限和冷却速度提升
	public int shootSpeedLevel;
};

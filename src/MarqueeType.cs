/*
 * Message types for scrolling announcements; the first three count up from zero, then explicit
 * values 11 to 25 follow.
 */
using UnityEngine;

public enum MarqueeType
{
    Normal = 0, // 兼容外网的老SB代码...
    AddGoldAuto, // + 新增
    ExchangeBullet, //  新增
    
	//s0_marquee
	beHitedByMissile =11,      //被导弹射击
	/// <summary>
	/// No member takes 3 to 10: ExchangeBullet is 2 and the next member is 11, so these codes must
	/// stay unique when they are matched as integers.
	/// </summary>
	S0_ReleaseOre=12,          //抛弃矿石
	S0_AddTeamGoldByReason=13, //过机关加矿
	S0_OpenSilo=14,            //发射导弹
	S0_WarningCretNofty =15,   //被警告
	S0_GuardBulletExhausted=16,//银矿抢光子弹
    S0_RobotUpgrade=17,        //英雄/步兵生命值升级
	S0_BaseGet42mmDenfenceBuff=18,	//敌方基地被破防的BUFF时间内攻击。
	S0_RuneRoundNofitfy=19,            //神符回合激活
	S0_AutoRobotUseBullets=20,  //无人机自动打子弹，60发。
	S0_LostVirtualShield=21,	//失去临时护盾
	
	S0_TotalDamageTip=22,  		//总伤害值提示
	S0_UavOverSpeed=23,		//飞机超速消息
	S0_GuardChassisPowerOff=24,		//基地机器人短只断电超过一秒判断判罚前提示
	S0_RoleIsLoggedIn=25,          //角色登入
};

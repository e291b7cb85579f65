using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneSync
{//大符
    public byte runeId;//负荷大符的id
    public byte connect;
    public byte state;
    public byte round;//负荷大符的第几回被激活:当前第几轮振动,最多2轮
    public byte time;//负荷大符的gameover的总时间的分钟部分
    public byte error;//负荷大符的故障代码
    public byte armor0;//负荷大符的装甲片0的状态0/1异常
    public byte armor1;//负荷大符的装甲片1
    public byte armor2;//负荷大符的装甲片2
    public byte armor3;//负荷大符的装甲片3
    public byte armor4;//负荷大符的装甲片4
    public byte armor5;//负荷大符的装甲片5
    public byte motor;//负荷大符的电机电气状态0/1异常
    public byte availble_countdown;// 大符可激活倒计时，单位s
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneControl
{//大符操作
    public byte runeId;
    public byte controlType;
    public byte parm;
}

public class RuneDirection
{
    public const byte Forward = 0; //正
    public const byte RollBack = 1; //反
    public const byte NoChange = 2; //无变化
}

public class EnergyRune_State
{
    public const byte Energy_Disable = 1; //未生效
    public const byte Energy_Small_Available = 2; //小符可激活
    public const byte Energy_Small_Activating = 3; //小符激活中
    public const byte Energy_Small_Achieved = 4; //小符达成
    public const byte Energy_Small_Cooling = 5; //小符冷却中
    public const byte Energy_Stop_Between = 6; //大符小符激活中间过程
    public const byte Energy_Big_Available = 7; //大符可激活
    public const byte Energy_Big_Activating = 8; //大符激活中 
    public const byte Energy_Big_Achieved = 9; //大符达成
    public const byte Energy_Big_Cooling = 10; //大符冷却中
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneNotify
{//大符
    public byte runeId;//负荷大符的id
    public byte state;//1 未生效；2 小符可激活；3 小符激活中；4 小符达成；5 冷却中；6 尚未开启 ; 7.大符可激活 8.大符激活中 9大符达成
}

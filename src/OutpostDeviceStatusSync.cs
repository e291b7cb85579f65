/*
 * Outpost motor status packed to eight bytes: id, online and status-code bytes, an int temperature
 * and a warning byte; plus a team index enum.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 我的机器人设备状态通知，在有变化时发送
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct OutpostDeviceStatusSync {
	public byte robot_id;           
	public byte online;             // 0离线 1在线
	public byte status_code;        // 工作状态编码 0-U相异常 1-V相异常 2-电机过流 3-编码器异常 4-相线短路 5-过热 6-主控断开 7-电机空转 8-霍尔异常 9-能量过低 10-启动异常 11-电机无输出 12-硬件故障 13-软件故障
	public int cur_temperature;     // 电机温度
	public byte temperature_warning;// 温度预警，0-正常 1-高温
};

public enum OutPostIndex
{
    /// <summary>
    /// Starts at 1, so zero is not a valid index here, unlike FlycateIndex.
    /// </summary>
    red = 1,
    blue = 2
};

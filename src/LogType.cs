/*
 * Log channel categories numbered from zero; Judge is 4.
 */
using UnityEngine;

public enum LogType
{
    Null = 0,   // 前端黑色打印 (不存)
    System,     // 世界频道白色人类可读信息
    Server ,    // 服务端器打的信息
    match ,     // 裁判系统过滤掉
    Judge ,	    // 供裁判观察
}

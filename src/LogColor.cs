/*
 * Log severity colours, with Null as zero and Error as 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum LogColor
{
    Null = 0,   // 前端黑色打印 (不存)
    Suc ,       // 蓝色  正常调试信息
    Warning ,   // 黄色  供裁判观察
    Error,      // 紅色  供裁判观察
}

/*-------------------------------------------------------------
* 弹箱情况
--------------------------------------------------------------*/

// 弹箱电机状态
public enum MAGZINESTATUS
{
    /// <summary>
    /// Zero means no fault bit is set; every other member is a single bit, so codes can be
    /// combined, e.g. 2 | 8 = 10.
    /// </summary>
    MANAZINE_NOMAL = 0,                         // 旋弹电机正常
    MANAZINE_SPEED_BLOCK = 1,                   // 旋弹电机堵转
    MANAZINE_MOTOR_BLOCK = 2,                   // 弹仓电机堵转
    MANAZINE_EMP = 4,                           // 电磁干扰
    /// <summary>
    /// 1 &lt;&lt; 3 is 8 and 1 &lt;&lt; 4 is 16, which continues the one-bit pattern after 4.
    /// </summary>
    MANAZINE_MOTOR_ERROR = (1 << 3),            // 弹仓电机故障
    MANAZINE_SPEED_ERROR = (1 << 4)             // 旋转电机故障
};

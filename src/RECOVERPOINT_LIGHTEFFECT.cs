using UnityEngine;

// 回血点灯效
public enum RECOVERPOINT_LIGHTEFFECT {
    Invalid = 0,		//绿灯不消耗5金币了
    Yellow_Breathe,
    QuickFlashingLight,	//扳机变红快闪
    Circulation,	//正在待机，没有按橙色闪
    /// <summary>
    /// White = 4 matches its position; Yellow is 5 and Normal is 6.
    /// </summary>
    White = 4,
    Yellow,
    Normal,
}

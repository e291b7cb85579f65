public enum arm_effect_enum
{
    EFFECT_OFF = 0x00, //灯光关
    EFFECT_CONSTANTLY_BRIGHT = 0x01, //长亮
    EFFECT_RISING_ARROW = 0x02, //上涨箭头
    EFFECT_CHARGE = 0x03, //进度
    EFFECT_GAMEBUFF_BAR = 0x04, //能量块占领
    EFFECT_FLICK = 0x05, //闪烁
}

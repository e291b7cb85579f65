public enum energy_ctrl_mode_enum
{
    ARM_CTRL_STOP = 0x00, //停止
    ARM_CTRL_SPEED = 0x01, //控速模式
    ARM_CTRL_POS = 0x02, //位置模式
}

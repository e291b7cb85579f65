using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloDevStatus
{
    /// unsigned char
    public byte online;

    /// unsigned char
    public byte door_status;

    /// unsigned char
    public byte floor_status;

    /// unsigned short
    public ushort speed;

    /// unsigned short
    public ushort angle;

    /// float
    public float countdown_time;

    /// float
    public float shoot_check_countdown_time;

    /// int
    public int opened_time_count;

    /// unsigned char
    public byte is_detection_windows;

    /// int
    public int missileCount;

    /// unsigned char
    public byte is_can_open;

    /// float
    public float silo_cooldown;

    /// unsigned char
    public byte silo_error_code;

    /// unsigned char
    public byte missile_hit_count;
}

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct gps_data_t
{
    /// float
    public float x;

    /// float
    public float y;

    /// float
    public float z;

    /// float
    public float compass;

    /// uint8_t->unsigned char
    public byte anchor_mask;

    /// uint8_t->unsigned char
    public byte wifi_en;

    /// uint8_t->unsigned char
    public byte rsv0;

    /// uint8_t->unsigned char
    public byte rsv1;
}

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_status_t
{
    /// unsigned short
    public ushort hp;

    /// float
    public float voltage;

    /// float
    public float current;

    /// float
    public float chassisPower;

    /// float
    public float powerBuffer;

    /// unsigned char
    public byte rssi;

    /// unsigned int
    public uint hwID;

    /// system_status_t
    public system_status_t status;

    /// gps_data_t
    public gps_data_t gps;
}

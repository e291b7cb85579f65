/*
 * Five consecutive ints, 20 bytes packed; the field order fixes each value's byte offset in the
 * native record.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct vtm_speed_sync
{
    /// int
    public int clientid;

    /// int
    public int current_freq;

    /// int
    public int tx_connect;

    /// int
    public int current_speed_rate;

    /// int
    public int current_tx_temperature;
}

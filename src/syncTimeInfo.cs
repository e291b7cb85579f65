using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct syncTimeInfo
{
    /// unsigned long long int
    public ulong recv_timestamp;

    /// unsigned long long int
    public ulong trans_timestamp;
}

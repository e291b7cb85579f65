using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientData
{
    /// unsigned int
    public uint seq;

    /// unsigned long long int
    public long curTime;

    /// char[368]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=368)]
    public byte[] data;
}

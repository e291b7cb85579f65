/*
 * Packed 18-byte layout: a float threshold, a ushort maximum, then a 12-byte table inline, in
 * declared order with no padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ShooterFreqLimit
{
    /// float
    public float shooterFreqThreshold;

    /// unsigned short
    public ushort shooterFreqMaxHurt;

    /// unsigned char[12]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] shooterFreqHurtTab;
}

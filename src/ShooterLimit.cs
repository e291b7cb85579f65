/*
 * Same 18-byte packed shape as the frequency limit: a float threshold, a ushort maximum, then a
 * 12-byte table inline.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ShooterLimit
{
    /// float
    public float shooterSpdThreshold;

    /// unsigned short
    public ushort shooterSpdMaxHurt;

    /// unsigned char[12]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] shooterSpdHurtTab;
}

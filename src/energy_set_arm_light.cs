/*
 * Five energy_light entries inline; each is 11 packed bytes, 55 bytes in total.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_arm_light
{
    /// energy_light[5]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 5)]
    public energy_light[] lights;
}

/*
 * A fixed 32-byte buffer, half the size of the device-to-server buffer.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechSeverToDevice_t
{
    /// unsigned char[32]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32)]
    public byte[] userData;
}

/*
 * A single 64-byte opaque buffer marshalled inline, so the native size is 64.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechDeviceToServer_t
{
    /// unsigned char[64]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64)]
    public byte[] userData;
}

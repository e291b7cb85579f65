/*
 * Packed 10005-byte layout: a byte, an int, then all 10000 logo bytes inline, whatever value
 * dataLen holds.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamLogoNotify
{
    /// unsigned char
    public byte TeamID;

    /// int
    public int dataLen;

    /// unsigned char[10000]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10000)]
    public byte[] logodata;
}

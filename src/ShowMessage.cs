/*
 * Packed 262-byte message record: two bytes, then a uint, then a fixed 256-byte parameter buffer
 * marshalled inline.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ShowMessage
{
    public byte teamid;

    /// unsigned char
    public byte msg_type;

    /// unsigned int
    public uint msg_enum;

    /// char[256]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=256)]
    public byte[] msg_params;
}

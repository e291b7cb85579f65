/*
 * A single 64-byte buffer, marshalled inline, makes up the whole packed payload.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct chat_message
{
    /// unsigned char[64]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] messages;

}

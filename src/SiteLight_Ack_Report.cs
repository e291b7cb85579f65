/*
 * Single-byte packed acknowledgement, so its native size is one byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiteLight_Ack_Report
{
    /// unsigned char
    public byte state;
}

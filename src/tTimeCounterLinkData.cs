/*
 * Six-byte packed record: a ushort, then a float at offset 2.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tTimeCounterLinkData
{
    /// unsigned short
    public ushort gameProgress;

    /// float
    public float passtime;
}

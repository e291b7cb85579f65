using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpLinkData
{
    /// uint16_t->unsigned short
    public ushort bullets;

    /// uint8_t->unsigned char
    public byte status;

    /// uint8_t->unsigned char
    public byte resvered1;
}

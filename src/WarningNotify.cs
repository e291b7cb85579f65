using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WarningNotify
{
    /// unsigned char
    public byte type;

    /// unsigned char
    public byte team;

    /// unsigned char
    public byte robotID;

    /// unsigned char
    public byte leftcredit;

    /// unsigned char
    public byte hpChangePercent;

    public byte maskTimeSelf;
    public byte maskTimeOthers;
}

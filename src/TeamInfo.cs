using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamInfo
{
    /// uint
    public uint TotalHP;

    /// uint
    public uint CurrentHP;

    /// unsigned short
    public ushort Warning1Count;

    /// unsigned short
    public ushort Warning2Count;

    /// unsigned short
    public ushort Warning3Count;
    
    /// unsigned short
    public ushort TotalHurt;

    public short BigBulletAvailableNum;
    public short BigBulletQuotaNum;
    public short BigBulletCanBuyNum;

    public short SmallBulletAvailableNum;
    public short SmallBulletQuotaNum;
    public short SmallBulletCanBuyNum;

    /// unsigned short
    public ushort AirSupportNum;
    /// unsigned int
    public uint 血包数量;

    /// unsigned int
    public uint 中心增益点能量;

    /// int
    public int 金币数量;

    /// int
    public int TotalCoins;
}

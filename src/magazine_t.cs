/*
 * Nests the downlink and uplink magazine data, then two ushort bullet totals, packed without
 * padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct magazine_t
{
    /// tMagazineDownLinkData
    public tMagazineDownLinkData down_data;

    /// tMagazineUpLinkData
    public tMagazineUpLinkData up_data;

    /// uint16_t->unsigned short
    public ushort total_bullets;
    public ushort real_total_bullets;
}

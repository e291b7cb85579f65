/*
 * Three-byte packed record: one byte followed directly by a ushort, with no padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_hit_upload_t
{
    /// unsigned char
    public byte armor_id;

    /// uint16_t
    public ushort hit_type;
}

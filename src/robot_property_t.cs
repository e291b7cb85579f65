/*
 * Uses the same two-byte layout, type then id, as module_propert_t.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_property_t
{
    /// uint8_t->unsigned char
    public byte type;

    /// uint8_t->unsigned char
    public byte id;
}

/*
 * Two-byte packed record: a type byte followed by an id byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct module_propert_t
{
    /// uint8_t->unsigned char
    public byte type;

    /// uint8_t->unsigned char
    public byte id;
}

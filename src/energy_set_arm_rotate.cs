/*
 * Seven-byte packed command: a mode byte, a float speed, then a ushort position.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_arm_rotate
{

    /// unsigned char
    public byte ctrl_mode;

    /// float
    public float rotate_speed;

    public ushort pos_deg;
}

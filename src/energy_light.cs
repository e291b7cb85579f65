using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_light
{
    /// unsigned int
    public uint armor_color;

    /// unsigned int
    public uint arm_color;

    /// unsigned char
    public byte effect;

    /// unsigned short
    public ushort ext_var;
}

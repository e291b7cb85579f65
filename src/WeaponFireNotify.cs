using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WeaponFireNotify
{
    /// unsigned char
    public byte robotid;

    /// unsigned char
    public byte bullet_type;

    /// float
    public float speed;

    /// float
    public float angle;
}

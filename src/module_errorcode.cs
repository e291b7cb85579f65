using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct module_errorcode
{
    /// unsigned char
    public byte power;

    /// unsigned char
    public byte rfid0;

    /// unsigned char
    public byte rfid1;

    /// unsigned char
    public byte camera;

    /// unsigned char
    public byte blood0;

    /// unsigned char
    public byte blood1;

    /// unsigned char
    public byte shooterDetect0;

    /// unsigned char
    public byte shooterDetect1;

    /// unsigned char
    public byte shooterDetect2;

    /// unsigned char
    public byte uwb;

    /// unsigned char
    public byte armor0;

    /// unsigned char
    public byte armor1;

    /// unsigned char
    public byte armor2;

    /// unsigned char
    public byte armor3;

    /// unsigned char
    public byte armor4;

    /// unsigned char
    public byte armor5;

    /// unsigned char
    public byte armor6;

    /// unsigned char
    public byte armor7;

    /// unsigned char
    public byte armor8;

    /// unsigned char
    public byte armor9;

    /// unsigned char
    public byte cap;
}

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct system_status_t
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

    /// unsigned char
    public byte extA0;

    /// unsigned char
    public byte extA1;

    /// unsigned char
    public byte extA2;

    /// unsigned char
    public byte extA3;

    /// unsigned char
    public byte extA4;

    /// unsigned char
    public byte extA5;

    /// unsigned char
    public byte extA6;

    /// unsigned char
    public byte extB0;

    /// unsigned char
    public byte extB1;

    /// unsigned char
    public byte extB2;

    /// unsigned char
    public byte extC0;

    /// unsigned char
    public byte extC1;

    /// unsigned char
    public byte extC2;

    /// unsigned char[3]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] reserved;
}

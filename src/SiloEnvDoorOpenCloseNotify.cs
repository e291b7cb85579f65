using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloEnvDoorOpenCloseNotify
{
    /// unsigned char
    public byte TeamID;
    
    /// unsigned char
    public byte DoorState;

    /// unsigned char
    public byte DoorOpenCnt;
}

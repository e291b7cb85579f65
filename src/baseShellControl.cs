using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseShellControl
{
    /// uint8_t->unsigned char
    public byte base_shell_control;

    /// uint8_t->unsigned char
    public byte reserved0;

    /// uint8_t->unsigned char
    public byte reserved2;
}

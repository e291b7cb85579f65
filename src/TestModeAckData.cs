/*
 * One-byte packed acknowledgement that carries only the test mode value.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestModeAckData
{
    /// unsigned char
    public byte TestMode;
}

/*
 * Two-byte packed layout with one byte per field and no padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerLogicState
{
    /// unsigned char
    public byte m_idConflict;

    /// unsigned char
    public byte m_connectionState;
}

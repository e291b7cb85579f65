/*
 * Packed 1040-byte team record: an int id, then five fixed byte buffers of 256, 8, 256, 256 and
 * 256 bytes marshalled inline in declared order, then an int score.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogo
{
    ///int
    public int team_id;

    /// char[256]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] team_name;

    /// char[8]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] team_draw;

    /// char[256]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] emblem;

    /// char[256]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] college_name;

    /// char[256]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] college_logo;

    /// <summary>
    /// score sits at byte offset 1036, after all five buffers, so resizing any buffer shifts it.
    /// </summary>
    public int score;
}

/*
 * Packed record of a 32-byte inline string followed by six ints; ByValTStr keeps room for a
 * terminator, so at most 31 characters survive.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct 性能体系_数据
{
    /// char[32]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 性能类型;

    /// int
    public int 性能等级;

    /// int
    public int 血量上限;

    /// int
    public int 底盘功率上限;

    /// int
    public int 枪口热量上限;

    /// int
    public int 枪口热量每秒冷却值;

    /// int
    public int 射击初速度上限;
}

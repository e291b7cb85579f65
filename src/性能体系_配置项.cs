/*
 * Two 32-byte inline strings, then a nested 56-byte 性能体系_数据, giving 120 bytes in native form.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct 性能体系_配置项
{
    /// char[32]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 性能类型;

    /// char[32]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 描述;

    /// 性能体系_数据
    public 性能体系_数据 Data;
}

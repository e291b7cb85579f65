/*
 * Red and blue school names, each in a fixed 256-byte buffer, 512 bytes packed.
 */
using System.Runtime.InteropServices;

//比赛开始时，给屏幕显示截图系统传送学校名称 //

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SchoolNameToScreenCap
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameRed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameBlue;

 };

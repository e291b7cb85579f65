/*
 * Fixed-size text messages: each 256-byte buffer is paired with an int length saying how much of
 * it is used.
 */
using System.Runtime.InteropServices;

//总控调树与UI之间的通信
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerUIMessage
{
    public int len;      //msg字段的长度
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] msg;   //具体消息的内容 
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ConfirmResendOrder
{
    public int msglen;      //msg 字段的长度
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] msg;   //具体消息的内容 
    /// <summary>
    /// Because orderlen sits between the two buffers, order starts 4 + 256 + 4 = 264 bytes into the
    /// packed struct.
    /// </summary>
    public int orderlen;      //order 字段的长度
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] order;   //具体指令的内容 
}

/*
 * Over-limit notice: a type byte then a float value, 5 bytes packed.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;

//!由官方服务器发送    
//!Robot状态超限信息-通知
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OverLimitNotify
{
    public byte type;
    public float value;
}

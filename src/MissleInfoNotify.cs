/*
 * Missile state for one team: a team byte followed by four state bytes, five bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]

//! 导弹数据通知给客户端数据
public struct MissleInfoNotify
{
    //! 4枚导弹的状态
    public byte teamID;
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] states;


}

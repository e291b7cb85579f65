using UnityEngine;
using System.Runtime.InteropServices;

// 己方设备上电状体
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S2C_设备上电状态_Notify
{
    //! 客户端ID
    public byte clientid;
    //! 底盘通电状态
    public int 底盘通电状态;
    //! 云台通电状态
    public int 云台通电状态;
    //! 发射机构通电状态
    public int 发射机构通电状态;
}

/*
 * Missile overspeed notice: team and index bytes, measured and corrected speeds as ints, and a
 * penalty flag, eleven bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout (LayoutKind.Sequential, Pack = 1)]

//! 导弹超速通知数据
public struct MissleOverSpeedNotify {
    //! 队伍ID,
    public byte teamID;
    //! 是哪一枚导弹超速
    public byte id;
    //! 当前速度
    public int curSpeed;
    //! 修正后的速度(防止刷速)
    public int fixSpeed;
    //! 是否受到惩罚
    public byte isEffect;

}

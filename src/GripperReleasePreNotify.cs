using UnityEngine;
using System.Runtime.InteropServices;

// 自动抬升机构放子弹前抬升时间
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct GripperReleasePreNotify
{
    // 子弹箱id,0~3
    public byte id;
    // 放完子弹前抬升时间
    public float time;
}

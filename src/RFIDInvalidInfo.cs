/*
 * Area state: an enable byte, a float time and three capture bytes, eight bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// 法阵区域状态
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RFIDInvalidInfo
{
    public byte enable;
    public float time;
    public byte capture0;
    public byte capture1;
    public byte capture2;
};

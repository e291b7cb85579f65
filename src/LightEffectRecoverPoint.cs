/*
 * Recovery-point lighting packet with the same seven-byte layout as the base and high-ground ones:
 * a device byte, progress and elapsed time.
 */
using UnityEngine;
using LitJson;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine.UI;
using OfficeOpenXml;

// 环境灯效-复活点
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct LightEffectRecoverPoint {
    public byte recoverPoint;
    public ushort gameProgress;
    public uint passtime;
}

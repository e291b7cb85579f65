/*
 * Recovery card state per team, one byte each, two bytes in total.
 */
using UnityEngine;
using System.Runtime.InteropServices;

 //回血卡
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct RecoverCardStatus
{
    public byte redcard;        //! 3-go gain机关处的回血卡，0-非激活状态，1-激活状态
    public byte bluecard;        //! 3-go gain机关处的回血卡，0-非激活状态，1-激活状态

};

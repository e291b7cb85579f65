using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class BuffNotify
{
    public byte excute;      //执行 0改变状态 1执行技能
    public byte buffid;      //执行Buffid
    public byte robotUserid; //执行攻击者UserId
}

/*
 * Missile hit result: target id, damage and validity as three ints, 12 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential,Pack =1)]
public struct MissileHitNotify
{
    public int HitRobotID;  //被命中的RobotID
    public int Damage;      //伤害
    public int IsValid;     //是否有效
};

/*
 * One-byte packed record that carries only AttackBuffID.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tRobotOnAttackRuneRFID
{
    /// uint8_t->unsigned char AttackBuffID
    public byte AttackBuffID;
}

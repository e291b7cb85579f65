/*
 * Message bodies with sequential, byte-packed layout: an empty game-finish signal and a bullet-add
 * notice carrying one user id.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameFinish
{
};


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AddBulletNotify
{
    public int MagazineUserId;
};

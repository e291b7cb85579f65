using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct hp_change_detail_val
{
    /// int
    public int bybullet;

    /// int
    public int bygolf;

    /// int
    public int bymissile;

    /// int
    public int byoverspeed;

    /// int
    public int byoverfreq;

    /// int
    public int byoverpower;

    /// int
    public int byoverheat;

    /// int
    public int bymoduleoffline;

    /// int
    public int bypunish;

    /// int
    public int bykill;

    /// int
    public int bycrash;

    /// int
    public int bywifioffline;

    /// int
    public int all;
}

/*
 * Ten packed floats, 40 bytes; unlike the value breakdown it has one byattack entry instead of
 * bullet, golf and missile entries, and no total field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct hp_change_detail_pct
{
    /// float
    public float byattack;

    /// float
    public float byoverspeed;

    /// float
    public float byoverfreq;

    /// float
    public float byoverpower;

    /// float
    public float byoverheat;

    /// float
    public float bymoduleoffline;

    /// float
    public float bypunish;

    /// float
    public float bykill;

    /// float
    public float bycrash;

    /// float
    public float bywifioffline;
}

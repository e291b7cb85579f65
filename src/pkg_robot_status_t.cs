/*
 * Wraps one robot_status_t, so its native layout equals the inner struct's.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct pkg_robot_status_t
{
    /// robot_status_t
    public robot_status_t status;
}

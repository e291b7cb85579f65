/*
 * SizeConst fixes the native array at two SiloDevStatus records, laid end to end.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloDevStatusSyncData
{
    /// struct SiloDevStatus[2]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=2)]
    public SiloDevStatus[] silotDevStatus;
}

/*
 * One fixed 64-byte buffer marshalled inline; six of these form the client sync record.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechChanllengeStudentDataFromApp
{
    /// char[64]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64)]
    public byte[] data_arr;
}

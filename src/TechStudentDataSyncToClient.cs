/*
 * Six 64-byte student records laid end to end, 384 bytes in native form.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechStudentDataSyncToClient
{
    /// struct TechDataFromApp[6]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=6)]
    public TechChanllengeStudentDataFromApp[] studentData;
}

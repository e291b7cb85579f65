/*
 * Packed header of one byte and two ints, then a seven-int array, then two 1040-byte
 * TeamNameAndLogo records, 2117 bytes in total.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogos
{
    /// byte
    public byte isLocal;
    
    /// int
    public int totalRound;

    /// int
    public int currentRound;

    /// int[7]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
    public int[] records;

    /// TeamNameAndLogo[2]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=2)]
    public TeamNameAndLogo[] teamsInfo;
}

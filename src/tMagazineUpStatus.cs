/*
 * Two packed ushorts, four bytes in declared order.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpStatus
{
    public ushort priManazineStatus;
    public ushort subManazineStatus;
}

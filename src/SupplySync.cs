/*
 * Real-time state of one supply station: identifiers, bullet and box counters, timing values and
 * two fixed 20-entry int arrays.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;

//
//实时数据
//
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplySync
{
    public int supplyId;
    public int connect;
    public int state;
    public int usableBullets;
    public int usedBullets;
    public int readyBox;
    public int freedBox;
    public float timespan;

    public int nextaddBullets;
    public int makerRobotid;
    public int makeBullets;
	/// <summary>
	/// Each array is marshalled inline as 20 ints, 80 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] errorCodeArr;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] rfid_robotIdArr;

};

/*
 * Heartbeat request and its acknowledgement, each a single packed byte holding a client id.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientHeartBeatData
{
	public byte clientid;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientHeartBeatDataAck
{
	public byte clientid;
}

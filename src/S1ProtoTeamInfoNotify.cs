using System.Runtime.InteropServices;

/*-------------------------------------------------------------
* 战队信息
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S1ProtoTeamInfoNotify
{
    //! 数据长度
    public int dataLen;
    //! 战队信息数据
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 200 * 10)]
	public byte[] data;
};

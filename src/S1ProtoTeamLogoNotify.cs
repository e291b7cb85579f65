using System.Runtime.InteropServices;

/*-------------------------------------------------------------
* 战队LOGO
--------------------------------------------------------------*/
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct S1ProtoTeamLogoNotify
{
    //! 队伍ID
    public int teamid;
    //! 数据长度
    public int dataLen;
    //! 队徽数据
    [MarshalAs (UnmanagedType.ByValArray, SizeConst = 250 * 60)]
	public byte[] data;
};

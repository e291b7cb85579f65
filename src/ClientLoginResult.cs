/*
 * Client login request and reply layouts, plus integer codes for the reply's result field.
 */
using System.Runtime.InteropServices;

public class ClientLoginResult
{
    public const int LOGIN_OK = 0;
    public const int LOGIN_ALREADY_EXISTS = 1;
    public const int LOGIN_PERMISSION_DENIED = 2;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginReq
{
    /// <summary>
    /// Marshalled inline as exactly 16 bytes, so the packed request is 16 + 4 + 1 + 1 = 22 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] client_name;
    public uint client_version;
    public byte teamid;
    public byte user_id;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginAck
{
    public uint result;
}

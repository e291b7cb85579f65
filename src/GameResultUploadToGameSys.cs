using System.Net.Sockets;
using System.Runtime.InteropServices;

//将比赛的结果数据上传给 FCS //
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameResultUploadToGameSys
{
    public byte result;// - 是否又上报数据 0-未知，1 未上报,2已上报
};

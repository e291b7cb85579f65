/*
 * Command message from the game operating system: a fixed 128-byte text buffer with a length byte
 * in front, and the command names it can carry as string constants.
 */
using System.Runtime.InteropServices;

//游戏服操作系统发的指令
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameMangerCommand
{
    /// <summary>
    /// Only the first len bytes of cmd are meaningful; with Pack = 1 the whole message is 1 + 128 =
    /// 129 bytes.
    /// </summary>
    public byte len;//命令的字符串数量
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] cmd;
};
//操作系统命令集
public class GM_COMMAND
{
    /// <summary>
    /// Plain ASCII names that the cmd buffer can carry; WIN may take a suffix.
    /// </summary>
    public const string GM_CMD_STARTGAME = "STARTGAME";//开始比赛
    public const string GM_CMD_RESETGAME = "RESETGAME";//重置比赛
    public const string GM_CMD_SELFCHECK = "SELFCHECK";//检录
    public const string GM_CMD_PREPAREGAME = "PREPAREGAME";//准备比赛
    public const string GM_CMD_RESETALLROBOTS = "RESETALLROBOTS";//重置所有机器人
    public const string GM_CMD_KILLALLROBOTS = "KILLALLROBOTS";//击毁所有机器人
    public const string GM_CMD_WIN = "WIN";//判胜  WIN_X表示第几场获胜
    public const string GM_CMD_WARNING = "WARNING";//警告
    public const string GM_CMD_PENALTY = "PENALTY";//判负
    public const string GM_CMD_ADDBUFF = "ADDBUFF";//加buff
    public const string GM_CMD_REMOVEBUFF = "REMOVEBUFF";//移除指定buff
    public const string GM_CMD_REMOVEALLBUFF = "REMOVEALLBUFF";//移除全部buff    
};

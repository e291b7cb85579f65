using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerLogNotify
{
    public byte colorID;//颜色ID  0-白 1-红 2-绿 3-蓝
    public const int size = 256;
    public float time;
    public int logType;//日志类型 0重要信息 1鼠标左键点击  2 警告  3错误 5物理碰撞返回的名称
                       //8机械臂开关  11电梯开关   //注： 9电梯状态 10电梯倒计时 - 16电梯状态切换倒计时
    public int subTypeId;//0表示无 m  值：1 2 3 4... m+1 开关 m+2  显示数据报信息
                         //值：  100+n+0 100+n+1 100+n+2 显示数据报自带的内容
    public int logmode;//1 英文    2 中文
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = size)]
    public byte[] log;
};

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportSync
{//基地飞机起跳点
    public int envId;               //机库功能id
    public int connect;             //联网状态
    public int ctrlType;            //拨杆模式
    public int state;               //1:NONE 2:伸缩中 3:已收回  4:已伸出 5:停止      0xFF:故障
    public byte isCan;               //自检状态  0未自检完毕  1自检完成可以操作
    public float energy;             //电量，百分比
    public int shooterTime;         //可弹射次数
    public int bullets;         //补弹子弹数
    public int errorType;         //错误类型
}

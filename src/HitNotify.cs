using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HitNotify //被击打事件
{
    public byte robot_id;   //机器人编号（跟UserId挂钩）
    public byte hit_type;   //受击类型：	1	- 受敌方子弹攻击
                            //         0	- 其它
    public byte armorNumber;  //装甲编号（0-5）共计6个
    public int hp_reduce;   //受击扣除生命（100）
    public int hp_curr;     //当前生命值
    public int hp_max;       //最大生命值
}

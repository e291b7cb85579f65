/*
 * Two robot ids, the destroyed robot then the destroyer, packed into two bytes.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class first_blood //先手摧毁
{
    public byte diedRobotID;  //被摧毁机器人ID  
    public byte smoteRobotID;  //摧毁机器人ID  
}

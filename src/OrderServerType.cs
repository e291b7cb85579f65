/*
 * Buff operations sent to the server, numbered 0 to 2.
 */
using UnityEngine;


public enum OrderServerType
{
    AddBuff = 0,        // 添加Buff
    RemoveBuff = 1,     // 删除某Buff
    RemoveAllBuff = 2,  // 删除所有Buff
}

/*
 * Lists the time display layouts, whose members take the implicit values 0 through 4 in order.
 */
using UnityEngine;

public enum TimeType
{
    Null,   // 不展示时间
    年月日,
    时分秒,
    E_时分秒,
    年月日时分秒
}

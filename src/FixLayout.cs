/*
 * Arranges a list of GameObjects in a horizontal row centred on their parent's origin, giving each
 * an equal slot of MaxWidth. AddItem and the remove methods change the list and then call
 * SetChildPostion to recompute every position. SetChildPostion also narrows each item's sprite as
 * the count grows. Removed items are destroyed, so the list owns them.
 */
using System.Collections.Generic;
using UnityEngine;

public class FixLayout : MonoBehaviour
{
    #region 字段

    public enum Direction
    {
        Horitontal,
    }

    public enum AlignType
    {
        Center,
    }

    /// <summary>
    /// Only Horitontal exists, and SetChildPostion places items only in that case.
    /// </summary>
    public Direction direction;
    public AlignType alignType;
    public float MaxWidth;
    public float MaxHeight;
    public float space;
    private Vector3 originalScale = new Vector3(1.8f, 1, 1);
    //记录 onj数据
    private List<GameObject> m_objList = new List<GameObject>();

    #endregion 字段

    #region 构造函数

    // Use this for initialization
    private void Start()
    { }

    // Update is called once per frame
    private void Update()
    { }
    #endregion 构造函数

    /// <summary>
    /// 更新子对象的位置
    /// </summary>
    public void SetChildPostion()
    {
        // With no items there is nothing to place, and this return also keeps MaxWidth / Count
        // from dividing by zero.
        if (m_objList.Count == 0)
        {
            return;
        }
        Vector3[] vec = new Vector3[m_objList.Count];

        bool oddNumber;
        if (m_objList.Count % 2 == 0)
        { oddNumber = true; }
        else
        { oddNumber = false; }
        float itemWidth = MaxWidth / m_objList.Count;
        if (direction == Direction.Horitontal)
        {
            if (oddNumber)
            {
                for (int id = 0; id < m_objList.Count; id++)
                {
                    // Each item sits at the centre of its slot, from the left edge. With MaxWidth
                    // 6 and 3 items, itemWidth is 2, so the positions are -2, 0 and 2.
                    float param = -MaxWidth / 2 + (itemWidth / 2) + id * itemWidth;
                    vec[id] = new Vector3(param, 0, 0);
                }
            }
            else
            {
                for (int id = 0; id < m_objList.Count; id++)
                {
                    float param = -MaxWidth / 2 + (itemWidth / 2) + id * itemWidth;
                    vec[id] = new Vector3(param, 0, 0);
                }
            }
            // The sprite's X scale is 1.5 divided by the count, so 3 items give 0.5; Y and Z stay
            // 1.
            Vector3 scale = new Vector3((float)(1.5 / m_objList.Count), 1, 1);
            for (int id = 0; id < m_objList.Count; id++)
            {
                m_objList[id].transform.localPosition = vec[id];
                // The scale goes on the first SpriteRenderer found on the item or its children,
                // not on the item itself. An item with none makes this line throw.
                m_objList[id].GetComponentInChildren<SpriteRenderer>().transform.localScale = scale;
            }
        }
    }

    public void AddItem(GameObject gameobj)
    {
        // A new item is appended, so it takes the rightmost slot once the row is recomputed.
        m_objList.Add(gameobj);
        SetChildPostion();
    }

    public void RemoveItemByIndex(int index)
    {
        if (m_objList.Count == 0)
        {
            return;
        }
        // Unity's Destroy takes effect later, but the entry leaves the list at once, so the
        // relayout below already skips it.
        Destroy(m_objList[index]);
        m_objList.RemoveAt(index);
        SetChildPostion();
    }

    public void RemoveItemByName(string name)
    {
        // Only the first item with a matching name is removed. If none matches, the row is still
        // recomputed.
        for (int i = 0; i < m_objList.Count; i++)
        {
            if (m_objList[i].name == name)
            {
                Destroy(m_objList[i]);
                m_objList.RemoveAt(i);
                break;
            }
        }
        SetChildPostion();
    }

    public void RemoveAllItem()
    {
        // Nothing is left to place, so this method does no relayout.
        for (int i = 0; i < m_objList.Count; i++)
        {
            Destroy(m_objList[i]);
        }
        m_objList.Clear();
    }
}

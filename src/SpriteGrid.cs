/*
 * Lays out objects in a grid relative to this object's world position. Each item's 1-based index
 * becomes a slot within a line and a line number, which step along x or y depending on direction;
 * order mirrors x. AddItem uses the next index. Removals destroy the item and re-place all
 * remaining items, so no gaps are left.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteGrid : MonoBehaviour
{
	public enum Direction
	{
		Horizontal = 0,
		Vertical = 1
	}
	
	public enum Order
	{
		LeftToRight = 0,
		RightToLeft = 1
	}
	//网格排列方向
	public Direction direction;
	//排列方式
	public Order order;
	
	//行距
	public Vector2 Spacing;
	//起始位置
	public Vector3 StartPosition;
	//列数
	public int LineNum;

	//子对象列表
	List<GameObject> m_itemList;
	public SpriteGrid ()
	{
		// GetCurPosition divides by LineNum and takes the remainder, so a non-positive count is
		// raised to 1.
		if (LineNum <= 0)
			LineNum = 1;
	
		m_itemList = new List<GameObject>();
	}
	
	//添加子对象
	public void AddItem(GameObject obj)
	{
		//计算位置
		Vector2 temp = GetCurPosition(m_itemList.Count + 1);
		// Assigning a Vector2 sets the world z to 0.
		obj.transform.position = temp;
		m_itemList.Add(obj);
	}
	
	//销毁子对象
	public void RemoveItemByRef(GameObject obj)
	{
		
		for (int i = 0; i < m_itemList.Count; ++i)
		{
			if (obj == m_itemList[i])
			{
				GameObject.Destroy(obj);
				m_itemList.RemoveAt(i);
				break;
			}
		}
		// Also runs when obj was not found, which re-places the items unchanged.
		for (int i = 0; i < m_itemList.Count; ++i)
		{
			//重新排列
			Vector2 temp = GetCurPosition(i + 1);
			m_itemList[i].transform.position = temp;
		}
	}
	
	public void RemoveItemByIndex(int index)
	{
		if (index < 0 || index >= m_itemList.Count)
			return;
		
		GameObject.Destroy(m_itemList[index]);
		m_itemList.RemoveAt(index);
		for (int i = 0; i < m_itemList.Count; ++i)
		{
			//重新排列
			Vector2 temp = GetCurPosition(i + 1);
			m_itemList[i].transform.position = temp;
		}
	}
	
	//得到指定的位置
	Vector2 GetCurPosition(int index)
	{
		int line_Index = (index) % LineNum;
		int total_Index = (index) / LineNum;
		if (line_Index != 0)
		{
			total_Index++;
		}
		if (line_Index == 0)
			line_Index = LineNum;
		Vector2 temp;
		temp = new Vector2();
		
		// Horizontal steps x by slot and moves y down by line, vertical swaps these roles, and
		// RightToLeft subtracts the x offsets.
		if (direction == Direction.Horizontal)
		{
			if (order == Order.LeftToRight)
			{
				temp.x = this.transform.position.x + StartPosition.x +
				         (line_Index - 1) *
				         Spacing.x;
				temp.y = this.transform.position.y - StartPosition.y -
				         (total_Index - 1) *
				         Spacing.y;
			}
			else if (order == Order.RightToLeft)
			{
				temp.x = this.transform.position.x - StartPosition.x -
				         (line_Index - 1) *
				         Spacing.x;
				temp.y = this.transform.position.y - StartPosition.y -
				         (total_Index - 1) *
				         Spacing.y;
			}
		}
		else if (direction == Direction.Vertical)
		{
			if (order == Order.LeftToRight)
			{
				temp.x = this.transform.position.x + StartPosition.x +
				         (total_Index - 1) *
				         Spacing.x;
				temp.y = this.transform.position.y - StartPosition.y -
				         (line_Index - 1) *
				         Spacing.y;
			}
			else if (order == Order.RightToLeft)
			{
				temp.x = this.transform.position.x - StartPosition.x -
				         (total_Index - 1) *
				         Spacing.x;
				temp.y = this.transform.position.y - StartPosition.y -
				         (line_Index - 1) *
				         Spacing.y;
			}
			
		}
		
		return temp;
	}

	public void RemoveAllItem()
	{
		for (int i = 0; i < m_itemList.Count; ++i)
		{
			GameObject.Destroy(m_itemList[i]);
		}
		m_itemList.Clear();
	}
}

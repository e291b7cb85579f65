/*
 * Wraps a sprite and a text label so that callers can set the text and colour of one block
 * together.
 */
using UnityEngine;

using TMPro;

public class RobotModuleBlock : MonoBehaviour
{
    public SpriteRenderer spBlock;
    public TextMeshPro textBlock;

    #region 功能方法

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="content"></param>
    public void setText(string content)
    {
        textBlock.text = content;
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    /// <param name="color"></param>
    public void setColor(Color color)
    {
        // Both renderers get the same colour, so the text is tinted along with the sprite.
        spBlock.color = color;
        textBlock.color = color;
    }

    #endregion
}

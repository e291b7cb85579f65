/*
 * Places the level sprite, then the signal, to the right of the robot name, spaced by Space, using
 * the name's preferred width and the sprite's half-width from its bounds.
 */
using UnityEngine;

public class TopbarWidget : MonoBehaviour
{
    public float Space;
    public TMPro.TextMeshPro TMProRobotName;
    public SpriteRenderer RenderLevel;
    public GameObject Signal;
    public void UpdateTopbarPosition()
    {
        float widthName = TMProRobotName.preferredWidth;
        float widthLevel = RenderLevel.bounds.extents.x;
        // e.g. name width 2, Space 0.1 and half-width 0.3 put the level centre at 2.4 and the
        // signal at 2.8.
        RenderLevel.transform.localPosition = new Vector3(widthName + Space + widthLevel, 0.0f, 0.0f);
        Signal.transform.localPosition = new Vector3(widthName + Space + 2 * widthLevel + Space, 0.0f, 0.0f);
    }

    public void UpdateSubpanelTobarPosition()
    {
        float widthName = TMProRobotName.preferredWidth;
        float heightName = TMProRobotName.preferredHeight;
        float heightlevel = RenderLevel.bounds.extents.y;
        float widthLevel = RenderLevel.bounds.extents.x;

        // Each y is -heightName/2 + heightlevel, which puts the sprite's bottom at half the name
        // height below zero.
        RenderLevel.transform.localPosition = new Vector3(widthName + Space + widthLevel, 0.0f-heightName/2+ heightlevel, 0.0f);
        Signal.transform.localPosition = new Vector3(widthName + Space + 2 * widthLevel + Space, 0.0f-heightName/2 + heightlevel, 0.0f);
    }
}

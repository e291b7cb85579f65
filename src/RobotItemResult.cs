/*
 * Fills one robot row on the result screen from ResultInfo. The row shows a name, a fill bar for
 * HP and an "cur/max" label, with a short animation. GameResultWidget creates the item, sets
 * RobotID and calls InitRobotHP. InitRobotHP names the object, computes the CurHP/MaxHP ratio and
 * starts the displayHP coroutine. Robots that are disconnected, or whose CurHP is 0, are faded to
 * 30% alpha. Disconnected robots also show "0/0", an empty bar and a lost-connection icon.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class RobotItemResult : MonoBehaviour
{
    /// <summary>
    /// Set by the creator before InitRobotHP; it selects both the display name and the RobotsInfo
    /// slot through UserIDConvertor.
    /// </summary>
    [HideInInspector]
    public int RobotID;
    public TextMeshPro hpLabel;
    public SpriteRenderer RobotIcon;
    public Transform frontHPBar;
    public SpriteRenderer hpBgRenderer; // 血条背景
    public Transform hpBgTransform;//血条背景尺寸
    public TextMeshPro robotName;
    DataManager m_data;
    /// <summary>
    /// Target fill ratio for the bar. It stays 0 when MaxHP is 0, so such a robot shows an empty
    /// bar.
    /// </summary>
    private float scale;

    void Start()
    {
    }
    
    /// <summary>
    /// Reads DataManager itself rather than in Start, because the creator calls this right after
    /// instantiation.
    /// </summary>
    public void InitRobotHP()
    {
        m_data = DataManager.Instance;
        // Set Robot Name
        if (RobotID == 10 || RobotID == 110)
        {
            // IDs 10 and 110 are named "BASE", 1–7 become "R1".."R7" and 101–107 become
            // "B1".."B7". Other IDs keep the object's existing name.
            this.name = "BASE";
        }
        else if (RobotID >= 1 && RobotID <= 7)
        {
            this.name = "R" + RobotID;
        }
        else if (RobotID >= 101 && RobotID <= 107)
        {
            this.name = "B" + (RobotID - 100);
        }
        robotName.text = this.name;
        if (m_data.ResultInfo != null)
        {
            if (m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].isConnected == 1)
            {
                if (m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].MaxHP != 0)
                {
                    // Multiplying by 1.0f forces float division. For example, 150 of 200 HP gives
                    // 0.75, where integer division would give 0.
                    scale = m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].CurHP * 1.0f / m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].MaxHP;
                }

                if (m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].CurHP == 0)
                {
                    // Red rows (IDs 1–11) get the left-hand background sprite and blue rows
                    // (101–111) the right-hand one, both stretched to x scale 3.9.
                    if (RobotID >= 1 && RobotID < 12)
                    { // 红方
                        hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_left");
                        hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                    }
                    else if (RobotID >= 101 && RobotID < 112)
                    {  // 蓝方
                        hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_right");
                        hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                    }
                    this.robotName.color = new Color(1, 1, 1, 0.3f);
                    this.hpLabel.color = new Color(1, 1, 1, 0.3f);
                    this.RobotIcon.color = new Color(1, 1, 1, 0.3f);                    
                }
                // The animation still runs for a robot with 0 CurHP; with scale 0 it finishes on
                // its first step.
                StartCoroutine(displayHP());
            }
            else
            {
                this.hpLabel.text = "0/0";
                // A disconnected robot never starts the coroutine, so these values are final.
                frontHPBar.localScale = new Vector2(0, 1);

                if (RobotID >= 1 && RobotID < 12)
                { // 红方
                    hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_left");
                    hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                }
                else if (RobotID >= 101 && RobotID < 112)
                {  // 蓝方
                    hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_right");
                    hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                }
                this.robotName.color = new Color(1, 1, 1, 0.3f);
                this.hpLabel.color = new Color(1, 1, 1, 0.3f);
                this.RobotIcon.color = new Color(1, 1, 1, 0.3f);
                this.RobotIcon.sprite = SpritesManager.Instance.GetSprite("validate_big_lostconnection");
            }
        }
    }

    public IEnumerator displayHP()
    {
        // Each frame adds 0.02 to the fill. For a target of 0.75 the bar stops after about 38
        // frames and snaps to the exact ratio, with the label showing the real CurHP/MaxHP.
        float curScale = 0;
        for (var i = 0; i <= 100; ++i)
        {
            curScale += 0.02f;
            if (curScale >= scale)
            {
                frontHPBar.localScale = new Vector2(scale, 1);
                // IDs 6 and 106 show no HP text, both during and at the end of the animation.
                if (RobotID == 6 || RobotID == 106)
                {
                    this.hpLabel.text = string.Empty;
                }
                else
                {
                    this.hpLabel.text = string.Format("{0}/{1}", m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].CurHP, m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].MaxHP);
                }
                yield break;
            }
            else
            {
                frontHPBar.localScale = new Vector2(curScale, 1);
                if (RobotID == 6 || RobotID == 106)
                {
                    this.hpLabel.text = string.Empty;
                }
                else
                {
                    // While the bar fills, the label counts up as MaxHP × current fill, cast to
                    // int.
                    this.hpLabel.text = string.Format("{0}/{1}", (int)(m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].MaxHP * curScale), m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(RobotID)].MaxHP);
                }
            }
            // yield return 0 waits one frame between steps.
            yield return 0;
        }
    }
}

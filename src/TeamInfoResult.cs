/*
 * Shows one team's college name, warning counts and base HP on the result screen. teamid 1 reads
 * teamInfos[0] and the red fields, and teamid 2 reads teamInfos[1] and the blue fields. Start
 * fills the labels, computes the base's CurHP/MaxHP ratio clamped to 0..1 and starts displayHP.
 * displayHP animates the bar and the "基地血量" text from 0 up to that ratio.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TeamInfoResult : MonoBehaviour
{
    DataManager m_data;
    TeamInfoData currentTeam;
    /// <summary>
    /// Must be 1 or 2; any other value leaves the bar at 0 and the labels untouched.
    /// </summary>
    public int teamid;
    MainUI m_mainUI;
    public Transform frontHPBar;
    private float percent;
    public TextMeshPro baseHPObj;
    public TextMeshPro warningLevel1Obj;
    public TextMeshPro warningLevel2Obj;

    #region 声明显示的变量
    public Text collegeNameObj;
    public GameObject teamLogoObj;
    private string college_name;
    private int totalHP;
    private int currentHP;

    private int warning1Count;
    private int warning2Count;
    #endregion


    void Start()
    {
        m_data = DataManager.Instance;
        m_mainUI = MainUI.Instance;
        // The bar starts empty, so it stays at 0 if there is no result data or the base MaxHP is
        // 0.
        frontHPBar.localScale = new Vector2(0, 1);

        if (teamid == 1)
        { // 红色队伍
            currentTeam = m_data.teamInfos[0];
            college_name = currentTeam.college_name;
            collegeNameObj.text = college_name;
            if (m_data.ResultInfo != null)
            {
                // Base HP comes from robot ID 10 for red and 110 for blue.
                totalHP = m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(10)].MaxHP;
                currentHP = m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(10)].CurHP;
                // The label shows 0 at first; the coroutine replaces it with the counted-up value.
                baseHPObj.text = "基地血量:" + 0 + "/" + totalHP;
                warning1Count = m_data.ResultInfo.redWarning1;
                warningLevel1Obj.text = "" + warning1Count;

                warning2Count = m_data.ResultInfo.redWarning2;
                warningLevel2Obj.text = "" + warning2Count;
            }
        }
        else if (teamid == 2)
        {// 蓝色队伍
            currentTeam = m_data.teamInfos[1];
            college_name = currentTeam.college_name;
            collegeNameObj.text = college_name;
            if (m_data.ResultInfo != null)
            {
                totalHP = m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(110)].MaxHP;
                currentHP = m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(110)].CurHP;
                baseHPObj.text = "基地血量:" + 0 + "/" + totalHP;
                warning1Count = m_data.ResultInfo.blueWarning1;
                warningLevel1Obj.text = "" + warning1Count;
                warning2Count = m_data.ResultInfo.blueWarning2;
                warningLevel2Obj.text = "" + warning2Count;
            }
        }
        else
        {
            return;
        }
        // A zero total skips both the division and the animation.
        if (totalHP != 0)
        {
            percent = currentHP * 1.0f / totalHP;
            // The ratio is clamped to the range 0 to 1, so a CurHP above MaxHP or below zero
            // cannot overfill or invert the bar.
            if (percent > 1.0f)
            {
                percent = 1.0f;
            }
            else if(percent < 0)
            {
                percent = 0;
            }
            // StartCoroutine runs the coroutine up to its first yield at once, so its first step
            // overwrites this width within the same Start call.
            frontHPBar.localScale = new Vector2(percent, 1);
            // 先算出比例，再播放血条动画
            StartCoroutine(displayHP());
        }
    }

    public IEnumerator displayHP()
    {
        float curScale = 0;
        for (var i = 0; i <= 100; ++i)
        {
            // For example, 3000 of 5000 HP gives a ratio of 0.6. It is reached after about 30
            // one-frame steps, and the text then shows 3000/5000.
            curScale += 0.02f;
            if (curScale >= percent)
            {
                frontHPBar.localScale = new Vector2(percent, 1);
                this.baseHPObj.text = "基地血量:" + currentHP + "/" + totalHP;
                yield break;
            }
            else
            {
                frontHPBar.localScale = new Vector2(curScale, 1);
                this.baseHPObj.text = "基地血量:" + (int)(totalHP * curScale) + "/" + totalHP;
            }
            yield return 0;
        }
    }
}

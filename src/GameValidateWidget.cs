/*
 * Result panel for a finished match. Start fills fixed text from DataManager.ResultInfo and
 * teamInfos, then queues four counters as UpdateScoreBox entries: two base HP values and two team
 * HP totals. Update counts each queued value up from zero. The panel destroys itself once the game
 * progress leaves GameResult.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GameValidateWidget : MonoBehaviour
{
    public TextMeshPro winner;
    public TextMeshPro teamName;
    public TextMeshPro rounds;
    public TextMeshPro red_score;
    public TextMeshPro red_baseblood;
    public TextMeshPro red_allblood;
    public TextMeshPro red_warninglv1num;
    public TextMeshPro red_warninglv2num;

    public TextMeshPro blue_score;
    public TextMeshPro blue_baseblood;
    public TextMeshPro blue_allblood;
    public TextMeshPro blue_warninglv1num;
    public TextMeshPro blue_warninglv2num;

    private const string red_winner = "<#FF4949FF>红队胜</color>";
    private const string blue_winner = "<#AEE9FFFF>蓝队胜</color>";
    private const string tie = "<#FFFFFFFF>平局</color>";

    private DataManager m_dataMgr;
    private List<UpdateScoreBox> scoreList;
    private void Start()
    {
        m_dataMgr = DataManager.Instance;
        InitDate();
    }

    private void Update()
    {
        if (scoreList != null && scoreList.Count > 0)
        {
            for (int i = 0; i < scoreList.Count; i++)
            {
                // Targets under 100 skip the count-up and show their final value at once.
                if (scoreList[i].targetScore < 100f)
                {
                    scoreList[i].pro.text = scoreList[i].depict + scoreList[i].targetScore;
                    scoreList.RemoveAt(i);
                    return;
                }

                // time is used directly as the Lerp factor, so each count-up lasts about one
                // second. A target of 500 shows 250 after 0.5 s and 500 from 1 s onward.
                scoreList[i].time += Time.deltaTime;
                scoreList[i].curScore = (int)Mathf.Lerp(0, scoreList[i].targetScore, scoreList[i].time);
                scoreList[i].pro.text = scoreList[i].depict + scoreList[i].curScore;

                if (scoreList[i].time >= 1f)
                {
                    scoreList[i].pro.text = scoreList[i].depict + scoreList[i].targetScore;
                    scoreList.RemoveAt(i);
                }
            }

            // The list is dropped once empty, so later frames skip the counting block.
            if (scoreList != null && scoreList.Count <= 0)
            {
                scoreList = null;
            }
        }

        // This check runs every frame, whether or not counters remain.
        if (m_dataMgr.progress != GameProcess.GameResult)
        {
            Destroy(gameObject);
        }
    }

    private void InitDate()
    {
        // winner 1 is red and 2 is blue. Any other value shows the tie text and leaves teamName
        // unchanged.
        if (m_dataMgr.ResultInfo.winner == 1)
        {
            winner.text = red_winner;
            teamName.text = m_dataMgr.teamInfos[0].team_name;
        }
        else if (m_dataMgr.ResultInfo.winner == 2)
        {
            winner.text = blue_winner;
            teamName.text = m_dataMgr.teamInfos[1].team_name;
        }
        else
        {
            winner.text = tie;
        }

        scoreList = new List<UpdateScoreBox>();
        rounds.text = "第" + m_dataMgr.currentRound + "局";
        red_score.text = "比分:" + m_dataMgr.ResultInfo.ScoreRed;
        blue_score.text = "比分:" + m_dataMgr.ResultInfo.ScoreBlue;
        red_warninglv1num.text="一级警告次数:" + m_dataMgr.teamInfos[0].warning1Count;
        red_warninglv2num.text="二级警告次数:" + m_dataMgr.teamInfos[0].warning2Count;
        blue_warninglv1num.text="一级警告次数:" + m_dataMgr.teamInfos[1].warning1Count;
        blue_warninglv2num.text="二级警告次数:" + m_dataMgr.teamInfos[1].warning2Count;
        // Base HP is read from RobotsInfo entries 10 and 110, while the totals come from the
        // stored redCurrentHP and blueCurrentHP through TeamTotalCurHP.
        UpdateScoreBox red_basebloodScore = new UpdateScoreBox(m_dataMgr.ResultInfo.RobotsInfo[10].CurHP, "基地血量:", red_baseblood);
        UpdateScoreBox blue_basebloodScore = new UpdateScoreBox(m_dataMgr.ResultInfo.RobotsInfo[110].CurHP, "基地血量:", blue_baseblood);
        UpdateScoreBox red_allbloodScore = new UpdateScoreBox(TeamTotalCurHP(1), "总血量:", red_allblood);
        UpdateScoreBox blue_allbloodScore = new UpdateScoreBox(TeamTotalCurHP(2), "总血量:", blue_allblood);
        scoreList.Add(red_basebloodScore);
        scoreList.Add(blue_basebloodScore);
        scoreList.Add(red_allbloodScore);
        scoreList.Add(blue_allbloodScore);
    }

    private int GetAllBlood(int teamID)
    {
        int Sum = 0;
        int start = 0, end = 0;

        if (teamID == (byte)COMM_CAMP_ID.PALYER_RED)
        {
            start = 1;
            end = 10;
        }

        if (teamID == (byte)COMM_CAMP_ID.PALYER_BLUE)
        {
            start = 101;
            end = 110;
        }

        for (int i = start; i <= end; i++)
        {
            Sum += m_dataMgr.ResultInfo.RobotsInfo[i].CurHP;
        }

        return Sum;
    }

    /// <summary>
    /// Any team number other than 1 returns the blue total.
    /// </summary>
    public int TeamTotalCurHP(int team)
    {
        if (team == 1)
            return m_dataMgr.ResultInfo.redCurrentHP;
        return m_dataMgr.ResultInfo.blueCurrentHP;
    }
}

/// <summary>
/// One animated counter: the target value, a label prefix and the text to write, plus the elapsed
/// time and shown value that Update advances.
/// </summary>
public class UpdateScoreBox
{
    public float targetScore;
    public float curScore;
    public float time;
    public string depict;
    public TextMeshPro pro;
    public UpdateScoreBox(float _targetScore, string _depict, TextMeshPro _pro)
    {
        this.targetScore = _targetScore;
        this.depict = _depict;
        this.pro = _pro;
    }
}

/*
 * Fills the result panel once in Start from DataManager.ICRAResult. It shows the team name from
 * teamInfos entry 1, the round, both damage values, the remaining game time and the score as plain
 * numbers.
 */
using TMPro;
using UnityEngine;

public class ICRAValidateWidget : MonoBehaviour
{
    public TextMeshPro GameResult;
    public TextMeshPro Round;
    public TextMeshPro RoundResult;
    public TextMeshPro TeamName;
    public TextMeshPro ScoreVar;
    public TextMeshPro RMDectHpVar;
    public TextMeshPro GameLeftTimeVar;
    public TextMeshPro TeamDectHpVar;

    private int blueTeamDamage;
    private int leftGameTime;
    private float score;
    private int redTeamDamage;

    private DataManager m_data;
    void Start()
    {
        m_data = DataManager.Instance;
        TeamName.text = "Team: " + m_data.teamInfos[1].team_name;
        Round.text = "Round: " + m_data.currentRound;

        blueTeamDamage = m_data.ICRAResult.blueTeamDamage;
        redTeamDamage = m_data.ICRAResult.redTeamDamage;
        leftGameTime = m_data.ICRAResult.gameLeftTime;
        score = m_data.ICRAResult.score;
        // RMDectHpVar shows the blue team's damage and TeamDectHpVar shows the red team's.
        RMDectHpVar.text = "" + blueTeamDamage;
        GameLeftTimeVar.text = "" + leftGameTime;
        TeamDectHpVar.text = "" + redTeamDamage;
        ScoreVar.text = "" + score;
    }
}

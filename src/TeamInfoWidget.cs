/*
 * Header for one team: teamid 1 reads teamInfos[0], base robot 10 and the red shield fields;
 * teamid 2 reads teamInfos[1], robot 110 and the blue fields. Update compares cached values with
 * DataManager and rewrites the base HP text and bar, total hurt, coins, shield and the name line.
 * The info button opens a power subpanel for the base robot. When MainUI holds a judge widget, it
 * instead sends that widget's message to the team and closes the widget.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TeamInfoWidget : MonoBehaviour
{
	private DataManager m_data;
	private TeamInfoData currentTeam;
	public int teamid;
	public SpriteBtn infoBtn;
	private MainUI m_mainUI;
	public Transform frontHPBar;
	public TextMeshPro BaseHPObj;
	public TextMeshPro TotalHurtObj;
	public Text collegeNameObj;
    public TextMeshPro shield;
    public TextMeshPro CoinText;
    public BuffManager buffWidget;
	
	private float percent;
	private string college_name;
	private int totalHP;
	private int currentHP;
	private int TotalHurt;
    private int coinNum;

    // Use this for initialization
    void Start()
	{
		m_data = DataManager.Instance;
		m_mainUI = MainUI.Instance;

		frontHPBar.localScale = new Vector2(0.0f, 1.0f);
        coinNum = 0;
        // teamid 1 gives the buff widget robot 10; any other value, including 2, gives 110.
        if(teamid == 1)
        {
            buffWidget.RobotID = 10;
        }
        else
        {
            buffWidget.RobotID = 110;
        }

		InitButtonCallback();
	}
	void Update()
	{
		if (teamid == 1)
		{
			currentTeam = m_data.teamInfos[0];

            //左基地血量变化
            if (totalHP != m_data.robots[10].fixHp || currentHP != m_data.robots[10].curhp)
            {
                totalHP = m_data.robots[10].fixHp;
                currentHP = m_data.robots[10].curhp;

                BaseHPObj.text = string.Empty + currentHP + "/" + totalHP;
				float sub_percent = 0.0f;
				// A fixHp of 0 is shown as an empty bar.
				if (totalHP != 0)
				{
					// e.g. 1500 of 5000 gives 0.3 as the bar's x scale; results outside 0..1 are
					// clamped below.
					sub_percent = (float)(currentHP * 1.0f) / totalHP;
				}
				if (this.percent != sub_percent)
				{
					this.percent = sub_percent;
					if (this.percent > 1.0f)
					{
						this.percent = 1.0f;
					}
					else if (this.percent < 0.0f)
					{
						this.percent = 0.0f;
					}
					frontHPBar.localScale = new Vector2(this.percent, 1.0f);
				}
			}
			if (TotalHurt != currentTeam.totalHurt)
			{
				TotalHurt = currentTeam.totalHurt;
				TotalHurtObj.text = string.Empty + TotalHurt;
			}

			//护盾数目
			if (m_data.ShieldData.redHasShield == 0)
			{
				shield.text = "Shield：None";
			}
			else
			{
				shield.text = "Shield：" + m_data.ShieldData.redShield;
			}

            if (coinNum != currentTeam.coinNum)
            {
                coinNum = currentTeam.coinNum;
                CoinText.text = "Coin:    " + currentTeam.coinNum.ToString();
            }
        }
		else if (teamid == 2)
		{
			currentTeam = m_data.teamInfos[1];

            //右基地血量变化
            if (totalHP != m_data.robots[110].fixHp || currentHP != m_data.robots[110].curhp)
            {
                totalHP = m_data.robots[110].fixHp;
                currentHP = m_data.robots[110].curhp;
                BaseHPObj.text = string.Empty + currentHP + "/" + totalHP;
				float subPercent = 0.0f;
				if (totalHP != 0)
				{
					subPercent = (float)(currentHP * 1.0f) / totalHP;
				}
				if (this.percent != subPercent)
				{
					this.percent = subPercent;
					if (this.percent > 1.0f)
					{
						this.percent = 1.0f;
					}
					else if (this.percent < 0.0f)
					{
						this.percent = 0.0f;
					}
					frontHPBar.localScale = new Vector2(this.percent, 1.0f);
				}
			}
			if (TotalHurt != currentTeam.totalHurt)
			{
				TotalHurt = currentTeam.totalHurt;
				TotalHurtObj.text = string.Empty + TotalHurt;
			}

			//护盾数目
			if (m_data.ShieldData.blueHasShield == 0)
			{
				shield.text = "Shield：None";
			}
			else
			{
				shield.text = "Shield：" + m_data.ShieldData.blueShield;
			}

            if (coinNum != currentTeam.coinNum)
            {
                coinNum = currentTeam.coinNum;
                CoinText.text = "Coin:    " + currentTeam.coinNum.ToString();
            }
        }
		else
		{
			// Other teamid values leave currentTeam unset, so the name update is skipped too.
			return;
		}

		if (college_name != currentTeam.college_name)
		{
			// NUL characters are stripped from both ends before the line is built as "college -
			// team".
			string str1 = currentTeam.team_name.Trim('\0');
			string str2 = currentTeam.college_name.Trim('\0');
			college_name = str2 + " - " + str1;
			collegeNameObj.text = college_name;
		}
	}

	private void InitButtonCallback()
	{
		if (infoBtn != null)
		{
			infoBtn.AddListener(OnClickInfo);
		}
	}

	private void OnClickInfo()
	{
		// With no judge widget open, the click shows power data; with one open, the click picks
		// which team receives its message.
		if (m_mainUI.m_judgeWidget == null)
		{
            OnHeaderShowPower();
		}
        else
        {
            SendJudgeMessage();
        }
    }

    private void OnHeaderShowPower()
    {
        //创建PowerSubpanel
        GameObject prefabObj = PannelManager.CreatePannel("Prefabs/PowerSubPanel/PowerSubpanel", true);
        //将机器人编号传到子节点中
        if (teamid == 1)
        {
            prefabObj.GetComponent<PowerSubPanel>().robotID = 10;
            prefabObj.GetComponentInChildren<PowerPlot>().robotID = 10;
        }
        else if (teamid == 2)
        {
            prefabObj.GetComponent<PowerSubPanel>().robotID = 110;
            prefabObj.GetComponentInChildren<PowerPlot>().robotID = 110;
        }
    }
	
	private void SendJudgeMessage()
	{
		// The team is addressed by teamid in the "-sendmsgtoteam" command, and the message is also
		// logged as a judge warning.
		GMWidget.SendGMComment("-sendmsgtoteam {0} {1}", teamid, m_mainUI.m_judgeWidget.GetMessage());
		if (teamid == 1)
		{
			LogManager.AddWarningLog(LogType.Judge, "给红队发送：{0}", m_mainUI.m_judgeWidget.GetMessage());
		}
		else if (teamid == 2)
		{
			LogManager.AddWarningLog(LogType.Judge, "给蓝队发送：{0}", m_mainUI.m_judgeWidget.GetMessage());
		}
		// Destroying the widget and clearing the reference lets the next click open the power
		// subpanel again.
		Destroy(m_mainUI.m_judgeWidget.gameObject);
		m_mainUI.m_judgeWidget = null;
	}
}

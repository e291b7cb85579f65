/*
 * Popup that lets an operator issue a level 2 warning or a yellow card to one robot of the red or
 * blue team. Start binds the button callbacks. Init stores the team, the level, the
 * GameControlWidget and the DataManager, then labels seven robot slots and sets has_init. From
 * then on, Update recolours those slots every frame from each robot's join, connection, progress
 * and hp state. A robot button, pressed during the battle stage (progress 5), sends a "-warning"
 * GM command, starts a countdown on the GameControlWidget and destroys the popup. Pressing a robot
 * that has not joined does nothing and leaves the popup open.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WarningWidget : MonoBehaviour
{

	public TextMeshPro txt_label;
	/// <summary>
	/// Slot n stands for robot id n on red or 100 + n on blue, so btn_robot3 is robot 3 or robot
	/// 103.
	/// </summary>
	public ComplexBtn btn_robot1;
	public ComplexBtn btn_robot2;
	public ComplexBtn btn_robot3;
	public ComplexBtn btn_robot4;
	public ComplexBtn btn_robot5;
	public ComplexBtn btn_robot6;
	public ComplexBtn btn_robot7;
	public ComplexBtn btn_robot8;
	public ComplexBtn btn_cancel;
	public TextMeshPro txt_robot1;
    public TextMeshPro txt_robot2;
    public TextMeshPro txt_robot3;
    public TextMeshPro txt_robot4;
    public TextMeshPro txt_robot5;
    public TextMeshPro txt_robot6;
    public TextMeshPro txt_robot7;
    public TextMeshPro txt_robot8;
    public SpriteRenderer spr_robot1;
	public SpriteRenderer spr_robot2;
	public SpriteRenderer spr_robot3;
	public SpriteRenderer spr_robot4;
	public SpriteRenderer spr_robot5;
	public SpriteRenderer spr_robot6;
	public SpriteRenderer spr_robot7;
	public SpriteRenderer spr_robot8;

	/// <summary>
	/// Team colours used by InitRed/InitBlue and by CheckEnable for connected, living robots.
	/// </summary>
	public Color color_red;
	public Color color_blue;

	/// <summary>
	/// Receives the countdown that each robot handler starts after sending the GM command.
	/// </summary>
	private GameControlWidget m_gcw;
	/// <summary>
	/// Stays null until Init runs, which is why Update waits on has_init before calling
	/// CheckEnable.
	/// </summary>
	private DataManager m_data;
	private int m_warningLevel;
	private string m_team;
	/// <summary>
	/// 0 means Init has not run or the team was neither "red" nor "blue"; 1 selects red ids 1–7 and
	/// 2 selects blue ids 101–107.
	/// </summary>
	private int has_init = 0;

	void Start ()
	{
		InitButtonCollback ();
	}

	void Update ()
	{
		// Only slots 1–7 are refreshed; slot 8 keeps the plain label Init gave it.
		if(has_init  == 1)
		{
			CheckEnable(1,btn_robot1,spr_robot1);
			CheckEnable(2,btn_robot2,spr_robot2);
			CheckEnable(3,btn_robot3,spr_robot3);
			CheckEnable(4,btn_robot4,spr_robot4);
			CheckEnable(5,btn_robot5,spr_robot5);
			CheckEnable(6,btn_robot6,spr_robot6);
			CheckEnable(7,btn_robot7,spr_robot7);
		}
		else if(has_init == 2)
		{
			CheckEnable(101,btn_robot1,spr_robot1);
			CheckEnable(102,btn_robot2,spr_robot2);
			CheckEnable(103,btn_robot3,spr_robot3);
			CheckEnable(104,btn_robot4,spr_robot4);
			CheckEnable(105,btn_robot5,spr_robot5);
			CheckEnable(106,btn_robot6,spr_robot6);
			CheckEnable(107,btn_robot7,spr_robot7);
		}
	}

	/// <summary>
	/// The level sets the title: 2 gives "Lv2 WARN" and 3 gives the yellow-card text. Any other
	/// level leaves the label as it is, and the handlers then send no command.
	/// </summary>
	public void Init (string team, int warningLevel ,GameControlWidget gcw)
	{
		m_gcw = gcw;
		m_team = team;
		m_warningLevel = warningLevel;
		m_data = DataManager.Instance;
		if (m_warningLevel == 2) {
			txt_label.text = "Lv2 WARN";
		} else if (m_warningLevel == 3) {
			txt_label.text = "黄牌";
		}

		// An unknown team leaves has_init at 0, so Update never recolours the slots.
		if (team == "red") {
			InitRed ();
		} else if (team == "blue") {
			InitBlue ();
		}
	}

	/// <summary>
	/// Runs from Start, so the listeners exist even before Init; slot 8 gets no listener.
	/// </summary>
	void InitButtonCollback ()
	{
		btn_robot1.AddListener (OnRobot1Warning);
		btn_robot2.AddListener (OnRobot2Warning);
		btn_robot3.AddListener (OnRobot3Warning);
		btn_robot4.AddListener (OnRobot4Warning);
		btn_robot5.AddListener (OnRobot5Warning);
		btn_robot6.AddListener (OnRobot6Warning);
        btn_robot7.AddListener(OnRobot7Warning);
        btn_cancel.AddListener (OnClose);
    }
	 
	/// <summary>
	/// Colour rules for one slot: a robot that has not joined turns grey. A connected robot during
	/// progress 5 takes its team colour if curhp &gt; 0, or black if curhp &lt;= 0. In any other
	/// case the sprite and button are left untouched. Example: robot 103, connected, progress 5,
	/// curhp 0 → black.
	/// </summary>
	public void CheckEnable(int robotid, ComplexBtn btn, SpriteRenderer color)
    {
		if (m_data.robots [robotid].robotStatus.joinState == false)
		{
			color.color = Color.grey;
			btn.SetIsAble (true);
		}
		else if (m_data.robots [robotid].robotStatus.connState == true && m_data.progress == 5 && m_data.robots [robotid].curhp >0) {
			// Ids below 100 are red, so 1–7 take color_red and 101–107 take color_blue.
			if (robotid < 100) {
				color.color = color_red;
			} else {
				color.color = color_blue;
			}
			btn.SetIsAble (true);
		} else if (m_data.robots [robotid].robotStatus.connState == true && m_data.progress == 5 && m_data.robots [robotid].curhp <=0) {
			color.color = Color.black;
			btn.SetIsAble (true);
		}

    }
	/// <summary>
	/// Bound to btn_cancel; it destroys the whole popup object, not just the button.
	/// </summary>
	void OnClose ()
	{
		Destroy (gameObject);
	}

	/// <summary>
	/// Each label starts with a two-character name such as "R1", followed by the robot's
	/// warningCredit in brackets. The handlers cut that name back out with Substring(0,2).
	/// </summary>
	void InitRed ()
	{
		txt_robot1.text = "R1(" + m_data.robots [1].warningCredit + ")";
		txt_robot2.text = "R2(" + m_data.robots [2].warningCredit + ")";
		txt_robot3.text = "R3(" + m_data.robots [3].warningCredit + ")";
		txt_robot4.text = "R4(" + m_data.robots [4].warningCredit + ")";
		txt_robot5.text = "R5(" + m_data.robots [5].warningCredit + ")";
		txt_robot6.text = "R6(" + m_data.robots [6].warningCredit + ")";
		txt_robot7.text = "R7(" + m_data.robots [7].warningCredit + ")";
		txt_robot8.text = "R8";
		spr_robot1.color = color_red;
		spr_robot2.color = color_red;
		spr_robot3.color = color_red;
		spr_robot4.color = color_red;
		spr_robot5.color = color_red;
		spr_robot6.color = color_red;
		spr_robot7.color = color_red;
		// Only after the labels and colours are set does Update start running CheckEnable for red
		// ids.
		has_init = 1;

	}

	/// <summary>
	/// Mirror of InitRed for ids 101–107, with "B" names and color_blue.
	/// </summary>
	void InitBlue ()
	{
		txt_robot1.text = "B1(" + m_data.robots [101].warningCredit + ")";
		txt_robot2.text = "B2(" + m_data.robots [102].warningCredit + ")";
		txt_robot3.text = "B3(" + m_data.robots [103].warningCredit + ")";
		txt_robot4.text = "B4(" + m_data.robots [104].warningCredit + ")";
		txt_robot5.text = "B5(" + m_data.robots [105].warningCredit + ")";
		txt_robot6.text = "B6(" + m_data.robots [106].warningCredit + ")";
		txt_robot7.text = "B7(" + m_data.robots [107].warningCredit + ")";
		txt_robot8.text = "B8";
		spr_robot1.color = color_blue;
		spr_robot2.color = color_blue;
		spr_robot3.color = color_blue;
		spr_robot4.color = color_blue;
		spr_robot5.color = color_blue;
		spr_robot6.color = color_blue;
		spr_robot7.color = color_blue;
		// Only after the labels and colours are set does Update start running CheckEnable for blue
		// ids.
		has_init = 2;

    }

	/// <summary>
	/// Pattern shared by all seven handlers. Outside progress 5, a message is shown and the popup
	/// closes. Otherwise the slot maps to its team's robot id, and an unjoined robot makes the
	/// handler return without closing. At level 2 or 3 the level goes into the GM command, and the
	/// countdown gets the label name, the time from GetIceTimeByWarningLevel, the level and the
	/// team id. Example: red, level 2 → robot 1, countdown "R1", time 3, team 1.
	/// </summary>
	void OnRobot1Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		// Stays 0 when m_team is neither "red" nor "blue".
		int robotId = 0;
		if (m_team == "red") {
			robotId = 1;
		} else if (m_team == "blue") {
			robotId = 101;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			// Substring(0,2) relies on InitRed/InitBlue having written "R1"/"B1" at the start of
			// the label.
			m_gcw.SetCountdownTime (txt_robot1.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot1.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		// Closes the popup after a command, or after a level that matched neither branch.
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow as OnRobot1Warning for slot 2: robot 2 or 102.
	/// </summary>
	void OnRobot2Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 2;
		} else if (m_team == "blue") {
			robotId = 102;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot2.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot2.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow for slot 3: robot 3 or 103.
	/// </summary>
	void OnRobot3Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 3;
		} else if (m_team == "blue") {
			robotId = 103;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot3.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot3.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow for slot 4: robot 4 or 104.
	/// </summary>
	void OnRobot4Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 4;
		} else if (m_team == "blue") {
			robotId = 104;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot4.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot4.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow for slot 5: robot 5 or 105.
	/// </summary>
	void OnRobot5Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 5;
		} else if (m_team == "blue") {
			robotId = 105;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot5.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot5.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow for slot 6: robot 6 or 106.
	/// </summary>
	void OnRobot6Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 6;
		} else if (m_team == "blue") {
			robotId = 106;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot6.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot6.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Same flow for slot 7: robot 7 or 107.
	/// </summary>
	void OnRobot7Warning ()
	{
		if (m_data.progress != 5) {
			UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
			Destroy (gameObject);
			return;
		}
		int robotId = 0;
		if (m_team == "red") {
			robotId = 7;
		} else if (m_team == "blue") {
			robotId = 107;
		}
		if(m_data.robots [robotId].robotStatus.joinState == false)
		{
			return;
		}
		if (m_warningLevel == 2) {
			GMWidget.SendGMComment ("-warning {0} 2 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot7.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		} else if (m_warningLevel == 3) {
			GMWidget.SendGMComment ("-warning {0} 3 {1}",m_team,robotId);
			m_gcw.SetCountdownTime (txt_robot7.text.Substring(0,2),GetIceTimeByWarningLevel (m_warningLevel),m_warningLevel,GetTeamIdByName (m_team));
		}
		Destroy (gameObject);
	}

    /// <summary>
    /// Maps "red" → 1 and "blue" → 2; any other string gives 0. The result is passed on as the
    /// countdown's team id.
    /// </summary>
    private int GetTeamIdByName(string name)
    {
		if (name == "red") {
			return 1;
		}
		if (name == "blue") {
			return 2;
		}
		return 0;
    }
    /// <summary>
    /// Maps level 2 → 3 and level 3 → 5; any other level gives 0. The result is the countdown
    /// length handed to SetCountdownTime.
    /// </summary>
    private int GetIceTimeByWarningLevel(int level)
    {
		if (level == 2) {
			return 3;
		} else if (level == 3) {
			return 5;
		}
		return 0;
    }
}

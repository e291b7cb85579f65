/*
 * Draws one rune from DataManager.attackRuneStatus[runeID], swapping sprites, colours, a fill bar
 * and a row of counter points by state. Start loads the sprites from SpritesManager, takes the
 * device number from the object name and shows the inactive look. Update then redraws only when
 * status, round or owning team change, and recolours the frame when online changes. Every state
 * method first kills DOTween animations on the main sprite and resets its scale and rotation, so
 * the endless pulse started after the activated spin stops on the next state change.
 */
using UnityEngine;
using DG.Tweening;

public class RuneWidget : MonoBehaviour {
	private SpritesManager sp_mgr;
	private Sprite rune_main_gray;
	private Sprite rune_main_green;
	private Sprite rune_main_red;
	private Sprite rune_main_blue;
	private Sprite rune_main_black;
	private Sprite rune_bg_green_normal;
	private Sprite rune_bg_green_click;
	private Sprite rune_bg_red_normal;
	private Sprite rune_bg_red_click;
	private Sprite rune_bg_blue_normal;
	private Sprite rune_bg_blue_click;
	private Sprite rune_bg_gray;
	private Sprite rune_frame_gray;
	private Sprite rune_frame_green;
	private Sprite rune_frame_blue;
	private Sprite rune_frame_red;

	public SpriteRenderer rune_frame;
	public SpriteRenderer rune_device_back; 
	public SpriteRenderer rune_main_sprite;
	public GameObject rune_counter;
	/// <summary>
	/// These are public, but LoadRuneSprites overwrites all three in Start. The green slot holds
	/// the empty point sprite.
	/// </summary>
	public Sprite rune_count_green;
	public Sprite rune_count_red;
	public Sprite rune_count_blue;
	/// <summary>
	/// Start fills this from rune_counter's children, and SetCounter lights the points in this
	/// order.
	/// </summary>
	public SpriteRenderer[] sp_rune_counter;
	public TMPro.TextMeshPro text_device_num; //能量机关板子ID
	public TMPro.TextMeshPro text_device_status;
	/// <summary>
	/// rune_status, round, achivedID and online are cached copies of the data, compared each frame
	/// to detect changes.
	/// </summary>
	public int rune_status = 0; //能量机关状态
	public SpriteBtn btnControl;
	public int runeID; 
	public int round;   //轮数
	public int achivedID; //激活的队伍
	public int online; //在线状态
	private DataManager m_data;
	void Start () {
		m_data = DataManager.Instance;
		sp_mgr = SpritesManager.Instance;	
		sp_rune_counter = rune_counter.GetComponentsInChildren <SpriteRenderer>();		
		LoadRuneSprites();
		// Only an 11-character name such as "RuneWidget2" qualifies. Substring(10, 1) takes its
		// last character, giving "2".
		if (gameObject.name.Length == "RuneWidget1".Length) {
			text_device_num.text = gameObject.name.Substring (10, 1);
			text_device_num.color = ColorDef.White;
		}
		btnControl.AddListener (OnClicKBtnControl);
		// This shows the inactive look before any data arrives. Update redraws once a data field
		// differs from the cached values.
		RuneInactive ();

	}
		

	void Update () {
		if (online != m_data.attackRuneStatus [runeID].online) {
			online = m_data.attackRuneStatus [runeID].online;
			CheckRuneOnline ();
		}
		// Status, round and team are compared together because RuneAchieving and RuneAchieved draw
		// with team and round. remainTime is not compared, so a change in remaining time alone
		// does not redraw.
		if (rune_status != m_data.attackRuneStatus [runeID].status 
			|| round != m_data.attackRuneStatus [runeID].round || achivedID != m_data.attackRuneStatus [runeID].teamid) {
			rune_status = m_data.attackRuneStatus [runeID].status;
			round = m_data.attackRuneStatus [runeID].round;
			achivedID = m_data.attackRuneStatus [runeID].teamid;
			switch (rune_status) {
				case 0:RuneInactive ();
					break;
				case 1:RuneActivated ();
					break;
				// Status 2 with round 0 shows the occupying robot. A nonzero round shows team
				// progress on the counter.
				case 2:if (round == 0) {
						RuneOcuppied (m_data.attackRuneStatus [runeID].robotID);
					} else {
						RuneAchieving (m_data.attackRuneStatus [runeID].teamid, m_data.attackRuneStatus [runeID].round);
					}                
					break;
				// remainTime is passed as the fill ratio, and RuneAchieved clamps it to 0–1. Since
				// it is a whole number, any remaining time of 1 or more draws a full bar.
				case 3:RuneAchieved (m_data.attackRuneStatus [runeID].teamid, m_data.attackRuneStatus [runeID].remainTime);
					break;
			}
		}

	}

	/// <summary>
	/// Online 0 greys the frame and 1 greens it; other values keep the current frame. The state
	/// methods call this so that a redraw keeps the frame matching the online state.
	/// </summary>
	void CheckRuneOnline(){
		if (online == 0) {
			rune_frame.sprite = rune_frame_gray;
		} else if (online == 1) {
			rune_frame.sprite = rune_frame_green;
		}
	}

	void LoadRuneSprites(){
		rune_main_gray = sp_mgr.GetSprite ("env_rune_gray");
		rune_main_black = sp_mgr.GetSprite ("env_rune_black");
		rune_main_blue = sp_mgr.GetSprite ("env_rune_blue");
		rune_main_red = sp_mgr.GetSprite ("env_rune_red");
		rune_main_green = sp_mgr.GetSprite ("env_rune_green");
		rune_frame_gray = sp_mgr.GetSprite ("env_bg_gray");
		rune_frame_green = sp_mgr.GetSprite ("env_bg_green");
		rune_frame_blue = sp_mgr.GetSprite ("env_bg_blue");
		rune_frame_red = sp_mgr.GetSprite ("env_bg_red");
		rune_bg_green_normal = sp_mgr.GetSprite ("env_green_normal");
		rune_bg_green_click = sp_mgr.GetSprite ("env_green_click");
		rune_bg_blue_normal = sp_mgr.GetSprite ("env_blue_normal");
		rune_bg_blue_click = sp_mgr.GetSprite ("env_blue_click");
		rune_bg_red_normal = sp_mgr.GetSprite ("env_red_normal");
		rune_bg_red_click = sp_mgr.GetSprite ("env_red_click");
		rune_bg_gray = sp_mgr.GetSprite ("env_gray");
		rune_count_red = sp_mgr.GetSprite ("env_point_red");
		rune_count_blue = sp_mgr.GetSprite ("env_point_blue");
		rune_count_green = sp_mgr.GetSprite ("env_point_empty");

	}

	public void RuneInactive(){
		// DOKill(false) stops tweens without completing them, so the pulse from OnRotateComplete
		// cannot override the scale and rotation reset below.
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		rune_counter.SetActive (false);
		text_device_num.color = ColorDef.White;
		text_device_status.text = "未激活";
		text_device_status.color = ColorDef.Gray;
		rune_main_sprite.sprite = rune_main_gray;
		rune_device_back.sprite = rune_bg_gray;
		rune_device_back.transform.localScale = new Vector3 (1, 1, 1);
		CheckRuneOnline ();
	}

	/// <summary>
	/// The background's vertical scale follows active_ratio; for example, 0.5 draws it at half
	/// height.
	/// </summary>
	void RuneActivating(float active_ratio){		
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		rune_counter.SetActive (false);
		text_device_num.color = ColorDef.White;
		text_device_status.text = "激活中";
		rune_main_sprite.sprite = rune_main_gray;
		rune_device_back.sprite = rune_bg_green_normal;
		rune_device_back.transform.localScale = new Vector3 (1, active_ratio, 1);
		CheckRuneOnline ();
	}

	/// <summary>
	/// The counter row is shown, but InitCounter clears every point to no sprite.
	/// </summary>
	void RuneActivated(){
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		rune_counter.SetActive (true);

		text_device_num.color = ColorDef.Green;
		text_device_status.text = "可占领";
		text_device_status.color = ColorDef.Green;

		rune_main_sprite.sprite = rune_main_green;
		rune_device_back.sprite = rune_bg_green_normal;
		rune_device_back.transform.localScale = new Vector3 (1, 1, 1);
		CheckRuneOnline ();
		InitCounter ();
	}

	void RuneOcuppied(int robot_id){
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);	
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		//机器人ID<10为红色R<20为蓝色
		int team_id = 0;
		// Ids 1–10 map to team 1, shown red as R plus the id. Ids 11–20 map to team 2, shown blue
		// as B plus id minus 10, so 13 shows B3. Any other id leaves the sprites and text of the
		// previous state.
		if (robot_id > 10 && robot_id <= 20) {
			team_id = 2;
		}
		if (robot_id > 0 && robot_id <= 10) {
			team_id = 1;
		}

		if (team_id == 1) {
			text_device_num.color = ColorDef.Red;
			text_device_status.text = "R" + robot_id;
			text_device_status.color = ColorDef.Red;
			rune_main_sprite.sprite = rune_main_red;
			rune_device_back.sprite = rune_bg_red_normal;
			CheckRuneOnline ();
		} else if (team_id == 2) {
			text_device_num.color = ColorDef.Blue;
			text_device_status.text = "B" + (robot_id - 10);
			text_device_status.color = ColorDef.Blue;
			rune_main_sprite.sprite = rune_main_blue;
			rune_device_back.sprite = rune_bg_blue_normal;
			CheckRuneOnline ();
		}

		rune_counter.SetActive (false);
		rune_device_back.transform.localScale = new Vector3 (1, 1, 1);

		InitCounter ();
	}

	/// <summary>
	/// count lights that many counter points in the team colour. A team id other than 1 or 2 leaves
	/// the previous sprites, but the counter is still set using the empty sprite.
	/// </summary>
	void RuneAchieving(int team_id,int count){
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		rune_counter.SetActive (true);

		if (team_id == 1) {
			text_device_num.color = ColorDef.Red;
			text_device_status.text = "";
			text_device_status.color = ColorDef.Red;
			rune_main_sprite.sprite = rune_main_red;
			rune_device_back.sprite = rune_bg_red_normal;	
			CheckRuneOnline ();
		} else if (team_id == 2) {
			text_device_num.color = ColorDef.Blue;
			text_device_status.text = "";
			text_device_status.color = ColorDef.Blue;
			rune_main_sprite.sprite = rune_main_blue;
			rune_device_back.sprite = rune_bg_blue_normal;
			CheckRuneOnline ();
		}
		SetCounter (team_id, count);
	}

	void RuneAchieved(int team_id,float left_time_ratio){		
		rune_main_sprite.transform.DOKill (false);
		rune_main_sprite.transform.localScale = new Vector3 (1, 1, 1);
		rune_main_sprite.transform.localRotation = Quaternion.Euler (0, 0, 0);
		rune_counter.SetActive (false);
		// The ratio is clamped because it becomes the background's vertical scale.
		if (left_time_ratio > 1) {
			left_time_ratio = 1;
		} else if (left_time_ratio < 0) {
			left_time_ratio = 0;
		}

		if (team_id == 1) {
			text_device_num.color = ColorDef.Red;
			rune_main_sprite.sprite = rune_main_red;
			text_device_status.text = "";
			text_device_status.color = ColorDef.Red;
			CheckRuneOnline ();
			rune_device_back.sprite = rune_bg_red_normal;
			rune_device_back.transform.localScale = new Vector3 (1, left_time_ratio, 1);
		} else if (team_id == 2) {
			text_device_num.color = ColorDef.Blue;
			rune_main_sprite.sprite = rune_main_blue; 
			text_device_status.text = "";
			text_device_status.color = ColorDef.Blue;
			CheckRuneOnline ();
			rune_device_back.sprite = rune_bg_blue_normal;
			rune_device_back.transform.localScale = new Vector3 (1, left_time_ratio, 1);
		}
		// The main sprite spins one full turn over 2 seconds, then OnRotateComplete starts the
		// pulse.
		rune_main_sprite.transform.DOBlendableLocalRotateBy (new Vector3 (0, 0, 360), 2, RotateMode.FastBeyond360).OnComplete(OnRotateComplete);
	}

	void OnRotateComplete(){
		// The sprite scales to 1.3 and back each second, looping forever via SetLoops(-1) until a
		// state method kills it.
		rune_main_sprite.transform.DOScale (1.3f, 1).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);	
	}

	void SetCounter(int team_id,int count){
		// 1：红方 2：蓝方
		Sprite s = rune_count_green;
		if (team_id == 1) {
			s = rune_count_red;
		} else if (team_id == 2) {
			s = rune_count_blue;
		}
		// 重置counter
		if (count > sp_rune_counter.Length) {
			// This is reached when count exceeds the number of points, and it leaves the whole row
			// as it was; for example, with 5 points, a count of 6.
			return;
		}	
		// Every point is reset to the empty sprite before lighting, so a lower count than last
		// time clears the extras. For example, count 2 for team 1 gives two red points followed by
		// empty ones.
		for (int i = 0; i < sp_rune_counter.Length; i++) {
			sp_rune_counter [i].sprite = rune_count_green;
		}
		//从前往后点亮counter
		for (int i = 0; i < count; i++) {
			sp_rune_counter [i].sprite = s;
		}
	} 

	void InitCounter(){
		for (int i = 0; i < sp_rune_counter.Length; i++) {
			// Null sprites hide every point, unlike the empty sprite that SetCounter uses.
			sp_rune_counter [i].sprite = null;
		}
	}

	void OnClicKBtnControl(){
		GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/SubPannelRune", true);
		// The new panel's SubPannelRuneWidget receives this widget's runeID.
		go.GetComponent <SubPannelRuneWidget>().runeID = runeID;
	}
}

/*
 * Mirrors one rune entry of DataManager.attackRuneStatus onto labels and an online icon, and sends
 * GM rune commands from six buttons. Start caches the data singleton and wires the buttons. Update
 * then polls the entry every frame and touches a widget only when its cached copy differs from the
 * data. The online check also writes hasRuneException for this rune, so other readers of that flag
 * rely on this component running. Each handler sends "-rune <id> <state>" with a state code from 0
 * to 7 matching the status labels in Update.
 */
using UnityEngine;

public class RuneMananger : MonoBehaviour {
	public int runeID;
	public ComplexBtn BtnSmallInvalid;
	public ComplexBtn BtnSmallAvaliable;
	public ComplexBtn BtnSmallAchieved;
	public ComplexBtn BtnBigInvalid;
	public ComplexBtn BtnBigAvaliable;
	public ComplexBtn BtnBigAchieved;
	public SpriteRenderer onlineStatus;
	public Sprite iconOnline;
	public Sprite iconOffline;
	public TMPro.TextMeshPro statusLabel;
	public TMPro.TextMeshPro roundLabel;
	public TMPro.TextMeshPro remindTimeLabel;
	public TMPro.TextMeshPro errorCodeText;

	/// <summary>
	/// These are cached copies of the data fields. status, round and remindTime start at 0, so
	/// their labels stay unset until the data moves away from 0.
	/// </summary>
	int status;
	int online;
	int teamID;
	int round;
	int remindTime;
	DataManager m_data;
	/// <summary>
	/// This starts at 0, so a rune whose error code is 0 from the beginning never has its error
	/// label written by Update.
	/// </summary>
	byte errorCode = 0;

	void Start () {
		m_data = DataManager.Instance;
		// -1 matches neither 0 nor 1, so the first Update always calls CheckRuneOnline and sets
		// the icon.
		online = -1;
		BtnSmallInvalid.AddListener (OnBtnSmallInvalid);
		BtnSmallAvaliable.AddListener (OnBtnSmallAvaliable);
		BtnSmallAchieved.AddListener (OnBtnSmallAchieved);
		BtnBigInvalid.AddListener (OnBtnBigInvalid);
		BtnBigAvaliable.AddListener (OnBtnBigAvaliable);
		BtnBigAchieved.AddListener (OnBtnBigAchieved);
	}

	void Update () {
	    if (online != m_data.attackRuneStatus [runeID].online) {
			online = m_data.attackRuneStatus [runeID].online;
			CheckRuneOnline ();
		}
		// Only codes 0 (white text) and 1 (yellow text) change the label; any other code is cached
		// but leaves the previous text and colour.
		if (errorCode != m_data.attackRuneStatus [runeID].errorCode) {
			errorCode = m_data.attackRuneStatus [runeID].errorCode;
			if (errorCode == 0) {
				errorCodeText.text = "正常";
				errorCodeText.color = ColorDef.White;
			} else if (errorCode == 1) {
				errorCodeText.text = "异常";
				errorCodeText.color = ColorDef.Yellow;
			}
		}

		UpdateRound ();
		// Codes 0–3 are small-rune states and 4–7 are big-rune states. A value outside 0–7 updates
		// the cache but keeps the old label.
		if (status != m_data.attackRuneStatus [runeID].status) {
			status = m_data.attackRuneStatus [runeID].status;
			switch (status) {
				case 0:statusLabel.text = "小机关无效";break;
				case 1:statusLabel.text = "小机关可激活";break;
				case 2:statusLabel.text = "小机关激活中";break;
				case 3:statusLabel.text = "小机关已激活";break;
				case 4:statusLabel.text = "大机关无效";break;
				case 5:statusLabel.text = "大机关可激活";break;
				case 6:statusLabel.text = "大机关激活中";break;
				case 7:statusLabel.text = "大机关已激活";break;
			}
		}
		if (remindTime != m_data.attackRuneStatus [runeID].remainTime) {
			remindTime = m_data.attackRuneStatus [runeID].remainTime;
			// A remaining time of 0 shows a dash placeholder instead of the buff countdown.
			if (remindTime == 0) {
				remindTimeLabel.text = "---";
			} else {
				remindTimeLabel.text = "Buff剩余时间：" + remindTime;
			}
		}
	} 

	/// <summary>
	/// This sends state 0. For a runeID other than 1 or 2, this handler and each one below sends
	/// nothing and logs nothing.
	/// </summary>
	void OnBtnSmallInvalid(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 0");
			LogManager.AddSucLog ("能量机关1无效",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 0");
			LogManager.AddSucLog ("能量机关2无效",LogType.System);
		}
	}

	void OnBtnSmallAvaliable(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 1");
			LogManager.AddSucLog ("小能量机关1可激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 1");
			LogManager.AddSucLog ("小能量机关2可激活",LogType.System);
		}
	}


	void OnBtnSmallActivating(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 2");
			LogManager.AddSucLog ("小能量机关1正在激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 2");
			LogManager.AddSucLog ("小能量机关2正在激活",LogType.System);
		}
	}

	void OnBtnSmallAchieved(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 3");
			LogManager.AddSucLog ("小能量机关1已经激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 3");
			LogManager.AddSucLog ("小能量机关2已经激活",LogType.System);
		}
	}

	void OnBtnBigInvalid(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 4");
			LogManager.AddSucLog ("大能量机关1无效",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 4");
			LogManager.AddSucLog ("大能量机关2无效",LogType.System);
		}
	}

	void OnBtnBigAvaliable(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 5");
			LogManager.AddSucLog ("大能量机关1可激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 5");
			LogManager.AddSucLog ("大能量机关2可激活",LogType.System);
		}
	}

	void OnBtnBigActivating(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 6");
			LogManager.AddSucLog ("大能量机关1正在激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 6");
			LogManager.AddSucLog ("大能量机关2正在激活",LogType.System);
		}
	}

	void OnBtnBigAchieved(){
		if (runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 7 ");
			LogManager.AddSucLog ("大能量机关1已激活",LogType.System);
		} else if (runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 7");
			LogManager.AddSucLog ("大能量机关2已激活",LogType.System);
		}
	}

	/// <summary>
	/// Online 0 shows the offline icon and raises the shared exception flag for this rune, and 1
	/// clears it. Other values change neither the icon nor the flag.
	/// </summary>
	void CheckRuneOnline(){
		if (online == 0) {
			onlineStatus.sprite = iconOffline;
			m_data.hasRuneException[runeID] = true;
		} else if (online == 1) {
			onlineStatus.sprite = iconOnline;
			m_data.hasRuneException[runeID] = false;
		}
	}

	/// <summary>
	/// Concatenating with string.Empty turns the round number into its text form.
	/// </summary>
	void UpdateRound(){
		if (round != m_data.attackRuneStatus [runeID].round) {
			round = m_data.attackRuneStatus [runeID].round;
			roundLabel.text = string.Empty + round;
		}
	}
}

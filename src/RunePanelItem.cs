/*
 * Shows the connection, state and fault details of one rune board read from
 * DataManager.runeInfo[userid], and sends GM commands that set its state. Update reads the
 * connection first and skips the state and error refresh entirely while the board is offline. The
 * error label is rebuilt about once per second of connected time rather than every frame. Every
 * command handler first checks the server connection and shows a message box instead of sending
 * when it is absent.
 */
using UnityEngine;



public class RunePanelItem:MonoBehaviour
{
	public byte userid = 0;
	public SpriteRenderer connect = null;  //连接
	public TMPro.TextMeshPro state = null;
	public ComplexBtn disableBtn = null;
	public ComplexBtn activableBtn = null;
	public ComplexBtn achievedBtn = null;
	public ComplexBtn disableSmallBtn = null;
	public ComplexBtn activableSmallBtn = null;
	public ComplexBtn achievedSmallBtn = null;
	public TMPro.TextMeshPro errorLabel = null;  //错误信息


	byte m_connect = 0;
	byte m_state = 0;
	/// <summary>
	/// This counts seconds since the last error-label refresh. It only advances while the board is
	/// connected, because Update returns early when offline.
	/// </summary>
	float m_timing = 0f;
	DataManager m_data = null;
	void Start () {
		m_data = DataManager.Instance;
		disableBtn.AddListener (OnDisableRune);
		activableBtn.AddListener (OnActivableRune);
		achievedBtn.AddListener (OnAchievedRune);
		disableSmallBtn.AddListener (OnDisableSmallRune);
		activableSmallBtn.AddListener (OnActivableSmallRune);
		achievedSmallBtn.AddListener (OnActiveSmallRune);
	}
	

	void Update () {
		if (!UpdateConnection())
			return;
		UpdateState ();

		m_timing += Time.deltaTime;
		if (m_timing > 1f) {
			UpdateErrorLabel ();
		}
	}

	bool UpdateConnection(){
		m_connect = m_data.runeInfo [userid].connect;
		if (m_connect == 1) {
			connect.sprite = SpritesManager.GetSprite_Static ("robot_suc");
			return true;
		} else {
			Offline ();
		}
		return false;
	}

	/// <summary>
	/// Resetting m_state to 0 makes UpdateState treat any nonzero state as a change after
	/// reconnection, since no case in its switch uses 0.
	/// </summary>
	void Offline(){
		m_state = 0;
		state.text = "不可激活";
		connect.sprite = SpritesManager.GetSprite_Static ("robot_error");
	}

	void UpdateState(){
		// Codes 1 and 6 both show the not-activatable text, 2–5 are small-rune states and 7–10 are
		// big-rune states. Any other code keeps the previous text.
		if (m_state != m_data.runeInfo [userid].state) {
			m_state = m_data.runeInfo [userid].state;
			switch (m_state) {
				case 1:state.text = "不可激活";break;
				case 7:state.text = "大可激活";break;
				case 8:state.text = "大激活中";break;
				case 9:state.text = "大已激活";break;
				case 2:state.text = "小可激活";break;
				case 3:state.text = "小激活中";break;
				case 4:state.text = "小已激活";break;
				case 6:state.text = "不可激活";break;
				case 5:state.text = "小冷却中";break;
				case 10:state.text = "大冷却中";break;
			}
		}
	}

	/// <summary>
	/// With error 0 the label is cleared. Otherwise the offline armour plates are listed: the first
	/// flagged plate gets the full prefix and later ones only their digit, so plates 1 and 3
	/// flagged give the prefix with "1", then "3", then the offline suffix. A motor flag appends
	/// the abnormal-state text. A nonzero error with no flags yields an empty label.
	/// </summary>
	void UpdateErrorLabel(){
		m_timing = 0f;
		if (m_data.runeInfo [userid].error == 0) {
			if (!string.IsNullOrEmpty (errorLabel.text)) {
				errorLabel.text = string.Empty;
			}
		} else {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool flag = false;
			if(m_data.runeInfo[userid].armor0 == 1){
				sb.Append("装甲板0");
				flag = true;
			}
			if(m_data.runeInfo[userid].armor1 == 1){
				if(flag){
					sb.Append("1");
				}else{
					sb.Append("装甲板1");
				}
				flag = true;
			}
			if(m_data.runeInfo[userid].armor2 == 1){
				if(flag){
					sb.Append("2");
				}else{
					sb.Append("装甲板2");
				}
				flag = true;
			}
			if(m_data.runeInfo[userid].armor3 == 1){
				if(flag){
					sb.Append("3");
				}else{
					sb.Append("装甲板3");
				}
				flag = true;
			}
			if(m_data.runeInfo[userid].armor4 == 1){
				if(flag){
					sb.Append("4");
				}else{
					sb.Append("装甲板4");
				}
				flag = true;
			}
			if(flag){
				sb.Append("号离线 ");
			}
			if(m_data.runeInfo[userid].motor == 1){
				sb.Append("状态异常 ");
			}
			string str = sb.ToString();
			errorLabel.text = str;
		}

	}


	void OnStopRune(){
		OnSendStopProto ();
	}

	void OnDisableRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		// This sends state code 1, which UpdateState shows as not activatable. The other handlers
		// send big-rune codes 7 and 9 and small-rune codes 2 and 4.
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)1);
	}

	void OnActivableRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)7);
	}

	void OnAchievedRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)9);
	}
	//已经激活，
	void OnActiveSmallRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)4);
	}
	//可以激活
	void OnActivableSmallRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)2);
	}
	void OnDisableSmallRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", userid, (byte)1);
	}

	/// <summary>
	/// State 11 goes to boards 1 and 2 regardless of this item's userid.
	/// </summary>
	void OnSendStopProto(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment ("-rune {0} {1}", 1, 11);
		GMWidget.SendGMComment ("-rune {0} {1}", 2, 11);
		UIWidgetFactory.ShowMessageBox ("已发送紧急停止请求");
	}
}

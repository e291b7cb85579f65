/*
 * Forwards six control buttons to the server as GM commands for the rune boards: stopping both
 * runes, the two rotation directions, ID assignment, self-check and reset. Each handler refuses
 * and shows a message box when there is no server connection. Otherwise it sends its command and
 * writes a debug log line.
 */
using UnityEngine;

public class RuneSet : MonoBehaviour {
	public ComplexBtn BtnSetID;
	public ComplexBtn BtnSelfCheck;
	public ComplexBtn BtnReset;
	public ComplexBtn BtnRoundForward;
	public ComplexBtn BtnRoundBack;
	public ComplexBtn BtnStopRune;
	// Use this for initialization
	void Start ()
	{
	   	BtnSetID.AddListener (OnBtnSetID);
		BtnSelfCheck.AddListener (OnBtnSelfCheck);
		BtnReset.AddListener (OnBtnReset);
		BtnRoundForward.AddListener (OnBtnRoundForward);
		BtnRoundBack.AddListener (OnBtnRoundBack);
		BtnStopRune.AddListener(OnBtnStopRune);
	}

	void OnBtnStopRune(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		// Code 11 is sent to runes 1 and 2 in turn, the same pair that RunePanelItem's stop
		// request uses.
		GMWidget.SendGMComment("-rune {0} {1}",1,11);
		GMWidget.SendGMComment("-rune {0} {1}",2,11);
		Debug.Log ("能量机关不可激活");
	}

	void OnBtnRoundBack(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		// The runerotate argument is 1 for the back button and 0 for the forward button in
		// OnBtnRoundForward.
		GMWidget.SendGMComment("-runerotate {0}",1);
		Debug.Log ("能量机关反转");
	}

	void OnBtnRoundForward(){
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment("-runerotate {0}",0);
		Debug.Log ("能量机关正转");
	}

	void OnBtnSetID()
	{
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment("-runesetid");
		Debug.Log ("设置能量机关ID");
	}

	void OnBtnSelfCheck()
	{
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment("-runeselfcheck");
		Debug.Log ("能量机关自检");
	}

	void OnBtnReset()
	{
		if (!Utility.IsConnectServer ()) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}
		GMWidget.SendGMComment("-runereset");
		Debug.Log ("能量机关重置");
	}
	// Update is called once per frame
	void Update () {
	
	}
}

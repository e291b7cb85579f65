/*
 * Watches self-check exceptions and lineup warnings, and lets the operator pause, resume or ignore
 * through a prompt widget. Update arms checking when DataManager.progress changes to 3 and disarms
 * it on any other change. While armed, a robot exception, or an environment exception outside
 * GameMode 7, opens the prompt once, and with 1 to 6 seconds left it also sends "-pause" itself.
 * Each button acts on its current label text, so those labels also hold the prompt's state.
 */
using TMPro;
using UnityEngine;

public class SelfcheckExWidget : MonoBehaviour
{
	public ComplexBtn btnContinue;
	public ComplexBtn btnIgonore;
	public TextMeshPro ErrorTip;
	public TextMeshPro lineUpError;
	public TextMeshPro bt1;
	public TextMeshPro bt2;
	private DataManager m_dataMgr;
	private int m_gameProgress;
	public GameObject m_exWidget;
	/// <summary>
	/// When true, Update skips exception detection until progress changes to 3 again.
	/// </summary>
	private bool m_isIgnore;
	/// <summary>
	/// Set on first detection so the prompt opens once instead of every frame, and cleared on
	/// continue so a new exception prompts again.
	/// </summary>
	private bool m_hasEx;
	
	void Start()
	{
		m_dataMgr = DataManager.Instance;
		m_gameProgress = 0;
		m_exWidget.SetActive(false);
		lineUpError.gameObject.SetActive(false);
		
		btnContinue.AddListener(OnClickContinue);
		btnIgonore.AddListener(OnClickIgonore);
		
		ThreadPool.MainLoop.RegisterMessage(ProtoDef.LineupWarning, OnLineUpException);
		ThreadPool.MainLoop.RegisterMessage(EventDef.ContinueSelfCheck, OnContinueSelfCheck);
		ThreadPool.MainLoop.RegisterMessage(EventDef.PauseSelfCheck, OnPauseSelfCheck);
	}
	
	private void OnLineUpException(RecvProtoEvent ev)
	{
		// In GameMode 7 the warning is only shown; the game is not paused and the prompt stays
		// closed.
		if (m_dataMgr.GameMode == 7)
		{
			lineUpError.text = "机器人阵容不符合规则规定(上场数量异常)，请裁判自主判罚";
			lineUpError.gameObject.SetActive(true);
		}
		else
		{
			if (((LineupWarning)ev.proto).IsFirstGame == 1)
			{
				lineUpError.text = "首局机器人阵容须满足以下要求：英雄+步兵+哨兵>=2";
				lineUpError.gameObject.SetActive(true);
			}
			else
			{
				lineUpError.text = "每局机器人阵容须满足以下要求：英雄+步兵<=2，且步兵机器人只允许3号步兵、4号步兵登录";
				lineUpError.gameObject.SetActive(true);
			}
			GMWidget.SendGMComment("-pause");
			m_exWidget.SetActive(true);
		}
	}
	
	void OnClickContinue()
	{
		// bt1 has the ignore label only in the first prompt; after a pause it has the continue
		// label and takes the resume branch.
		if (bt1.text == "忽略")
		{
			m_exWidget.SetActive(false);
			lineUpError.gameObject.SetActive(false);
			m_isIgnore = true;
			lineUpError.text = string.Empty;
		}
		else
		{
			GMWidget.SendGMComment("-resume");
			m_exWidget.SetActive(false);
			lineUpError.gameObject.SetActive(false);
			m_hasEx = false;
			// Resets DataManager's robot exception flag so the old flag does not reopen the prompt
			// on the next frame.
			ClearExceptionFlag();
		}
	} 
	
	void OnClickIgonore()
	{
		// In the first prompt bt2 pauses; after a pause it has the ignore label and resumes with
		// checking turned off.
		if (bt2.text == "暂停")
		{
			GMWidget.SendGMComment("-pause");
			ErrorTip.text = "出现异常，自检已暂停出";
			bt1.text = "继续,已解除异常";
			bt2.text = "忽略,不再检测异常";
			m_exWidget.SetActive(true);
		}
		else
		{
			GMWidget.SendGMComment("-resume");
			m_exWidget.SetActive(false);
			lineUpError.gameObject.SetActive(false);
			m_isIgnore = true;
			lineUpError.text = string.Empty;
		}
	} 
	
	void Update()
	{
		if (m_dataMgr.LoginStatus != DataManager.LOGIN_STATUS_LOGINED)
		{
			return;
		}
		if (m_dataMgr.progress == 0)
		{
			return;
		}
		if (m_gameProgress != m_dataMgr.progress)
		{
			m_gameProgress = m_dataMgr.progress;
			if (m_gameProgress == 3)
			{
				m_isIgnore = false;
				m_hasEx = false;
				ClearExceptionFlag();
			}
			else
			{
				m_isIgnore = true;
				m_hasEx = false;
				m_exWidget.SetActive(false);
				lineUpError.gameObject.SetActive(false);
				ClearExceptionFlag();
			}
		}
		if (!m_isIgnore)
		{
			bool isEx = false;
			isEx |= m_dataMgr.hasRobotException;
			if (m_dataMgr.GameMode == 7)
			{
				
			}
			else
			{
				isEx |= m_dataMgr.env_exception;
			}
			if (isEx && !m_hasEx)
			{
				m_hasEx = true;
				ErrorTip.text = "自检异常，是否暂停";
				bt1.text = "忽略";
				bt2.text = "暂停";
				m_exWidget.SetActive(true);
			}
			// The isPaused check stops "-pause" from being resent on frames where DataManager
			// already reports a pause.
			if (isEx && m_dataMgr.leftTime > 1.0f && m_dataMgr.leftTime < 6.0f && !m_dataMgr.isPaused)
			{
				GMWidget.SendGMComment("-pause");
				ErrorTip.text = "出现异常，自检已暂停出";
				bt1.text = "继续,已解除异常";
				bt2.text = "忽略,不再检测异常";
				m_exWidget.SetActive(true);
			}
		}
	}
    private void ClearExceptionFlag()
    {
        m_dataMgr.hasRobotException = false;
    }
	private void OnContinueSelfCheck(ContinueSelfCheckEvent ev)
	{
		Debug.Log("忽略异常");
		m_exWidget.SetActive(false);
		lineUpError.gameObject.SetActive(false);
		m_isIgnore = true;
		lineUpError.text = string.Empty;
	}
	
	private void OnPauseSelfCheck(PauseSelfCheckEvent ev)
	{
		if (m_exWidget.activeSelf)
		{
			ErrorTip.text = "出现异常，自检已暂停出";
			bt1.text = "继续,已解除异常";
			bt2.text = "忽略,不再检测异常";
		}
	}  
	
	public void Destroy()
	{
		ThreadPool.MainLoop.RemoveMessage(ProtoDef.LineupWarning);
		ThreadPool.MainLoop.RemoveMessage(EventDef.ContinueSelfCheck);
		ThreadPool.MainLoop.RemoveMessage(EventDef.PauseSelfCheck);
	}
}

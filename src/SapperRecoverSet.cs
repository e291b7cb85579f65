/*
 * Operator panel for one team's sapper card. Buttons send GM commands that switch the card on or
 * off, Update copies DataManager's card flag into a coloured status label every frame, and
 * recover-card exception messages write the failing robot into a tip label. The tip is cleared by
 * the clear button or by any game progress notification. Handlers are registered in Start and
 * removed in OnDestroy.
 */
using UnityEngine;
using TMPro;

public class SapperRecoverSet : MonoBehaviour
{
	public TextMeshPro state;
	public TextMeshPro extip;
	private DataManager m_data;
	public ComplexBtn CardEnable;
	public ComplexBtn CardDisable;
	public ComplexBtn ClearState;

    /// <summary>
    /// Team this panel serves: 0 reads the red flag and 1 the blue flag, and any other value leaves
    /// the label untouched.
    /// </summary>
    public int teamid = 0;
	// Use this for initialization
    void Start ()
	{
		CardEnable.AddListener(OnCardEnable);
		CardDisable.AddListener(OnCardDisable);
		ClearState.AddListener(OnClearState);
		extip.text = string.Empty;

        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RecoverCardException, OnRecoverCardException);
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }
    void OnDestroy()
    {
        ThreadPool.MainLoop.UnRegisterMessage(ProtoDef.RecoverCardException, OnRecoverCardException);
        ThreadPool.MainLoop.UnRegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }
    void OnGameProgressNotify(GameProgressNotify notify)
    {
	    extip.text = string.Empty;
    }
    void OnClearState()
    {
	    extip.text = string.Empty;
    }
	
    void OnCardDisable()
    {
		GMWidget.SendGMComment(string.Format("-enablesappercard {0} 0",teamid));
    }
    void OnCardEnable()
    {
        GMWidget.SendGMComment(string.Format("-enablesappercard {0} 1", teamid));
    }
    void Update()
    {
        //显示卡状态
        if (teamid == 0)
        {
            // Only flag values 1 and 0 update the label; any other value keeps the last text and
            // colour.
            if (DataManager.Instance.redsappercard == 1)
            {
                state.text = "启用";
                state.color = Color.green;
            }
            else if (DataManager.Instance.redsappercard == 0)
            {
                state.text = "停用";
                state.color = Color.yellow;
            }
        }
        else if (teamid == 1)
        {
            if (DataManager.Instance.bluesappercard == 1)
            {
                state.text = "启用";
                state.color = Color.green;
            }
            else if (DataManager.Instance.bluesappercard == 0)
            {
                state.text = "停用";
                state.color = Color.yellow;
            }
        }
    }
    void OnRecoverCardException(RecvProtoEvent ev)
    {
        ExceptionRecoverCardData data = (ExceptionRecoverCardData)ev.proto;
        // Messages for the other team are ignored, so each team's panel shows only its own robots.
        if (data.teamid == teamid)
        {
            if (teamid == 0)
            {
                extip.text = string.Format("R{0}异常", data.robotid);
            }
            else
            {
                // Blue robot ids are offset by 100, so robotid 103 shows as "B3".
                extip.text = string.Format("B{0}异常", (data.robotid-100));
            }
        }
    }
}

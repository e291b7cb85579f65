/*
 * Console-style input box for typed commands. On Enter, ReturnEvent records the text in the
 * ten-entry history held in DataManager.gm_commentLink. The command then runs locally if
 * GMExclusiveActions knows it; otherwise it is encoded into a fixed 128-byte GameMangerCommand and
 * sent as ProtoDef.GMCommand. Up and Down walk that shared history. Opening and closing are scale
 * tweens, and the object destroys itself after closing or after a local command.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GMWidget : MonoBehaviour
{
    public TMP_InputField inputField;
    //GM消息双向链表中的指针
    private LinkedListNode<string> node;
    private DataManager m_dataMgr;

    [HideInInspector]
    public bool isPlayingAnimation;

    private void Start()
    {
        isPlayingAnimation = true;
        m_dataMgr = DataManager.Instance;
        PlayGMOpenAnimation();
        inputField.ActivateInputField();
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            GetPreviousGMComment();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            GetNextGMComment();
        }
    }

    /// <summary>
    /// node starts null, so the first Up shows the newest entry. Each Up shows node's value, then
    /// steps node back, stopping at the oldest. With history [a,b,c], Up shows c and leaves node on
    /// b; a second Up shows b and leaves node on a.
    /// </summary>
    private void GetPreviousGMComment()
    {
        if (m_dataMgr.gm_commentLink.Count <= 0)
        {
            return;
        }
        if (node == null)
        {
            node = m_dataMgr.gm_commentLink.Last;
        }
        inputField.text = node.Value;
        if (node.Previous != null)
        {
            node = node.Previous;
        }
    }

    /// <summary>
    /// Down moves node forward and shows the new value; at the newest entry it clears the field
    /// instead. Continuing the example, Down from node a moves to b and shows b.
    /// </summary>
    private void GetNextGMComment()
    {
        if (m_dataMgr.gm_commentLink.Count <= 0)
        {
            return;
        }
        if (node == null)
        {
            return;
        }
        if (node.Next == null)
        {
            inputField.text = string.Empty;
            return;
        }
        node = node.Next;
        inputField.text = node.Value;
    }
    public void ReturnEvent()
    {
        string comment = inputField.text;
        // An empty Enter only closes the box; nothing is recorded or sent.
        if (comment.Length <= 0)
        {
            CloseGMWidgetAnimation();
            return;
        }

        // Recording happens before dispatch, so local commands also enter the history.
        RecordComment(comment);
        // 如果是单机版独有的指令，直接给MaserRM处理
        if (GMExclusiveActions.SendAction(comment))
        {
            // Local commands destroy the widget at once, skipping the close tween.
            Destroy(gameObject);
        }
        else
        {
            SendGMComment(comment);
            LogManager.AddWarningLog("发送GM命令:" + comment, LogType.System);
            CloseGMWidgetAnimation();
        }
    }

    private void RecordComment(string comment)
    {
        // Keeps at most ten entries. A new command at full size drops the oldest, while a repeated
        // one is moved to the end without changing the count.
        if (m_dataMgr.gm_commentLink.Count >= 10 && m_dataMgr.gm_commentLink.Find(comment) == null)
        {
            m_dataMgr.gm_commentLink.RemoveFirst();
        }
        //当前链表中就有这个值的话，将其删除，重新加到最后
        if (m_dataMgr.gm_commentLink.Find(comment) != null)
        {
            m_dataMgr.gm_commentLink.Remove(comment);
        }
        m_dataMgr.gm_commentLink.AddLast(comment);
    }

    /// <summary>
    /// 静态方法：发送GM命令
    /// </summary>
    public static void SendGMComment(string comment)
    {
        // Nothing is sent while MCFlag lies in the GY..DAN server id range, bounds included.
        if (MCConfig.Instance.MCFlag >= (byte)COMM_SERVER_ID.GY_RMSERVER_ID &&
            MCConfig.Instance.MCFlag <= (byte)COMM_SERVER_ID.DAN_RMSERVER_ID)
        {
            return;
        }
        // Outside test mode, sending also requires ServeruiID to equal RMServer_ID.
        if (!DataManager.Instance.isTestMode && DataManager.ServeruiID != (byte)PNN_COMM_SERVERUI_ID.RMServer_ID)
        {
            return;
        }
        Debug.LogFormat("发送GM命令：{0}", comment);
        GameMangerCommand content =
            new GameMangerCommand()
            {
                cmd = GetCmdBytes(comment),
                len = GetCmdLen(comment)
            };
        byte[] buf = ProtoManager.StructToBytes(content);
        NetManager.Instance.SendProto(ProtoDef.GMCommand, buf);
    }
    /// <summary>
    /// 静态方法：发送格式化的GM命令
    /// </summary>
    public static void SendGMComment(string format, params object[] paramlist)
    {
        if (MCConfig.Instance.MCFlag >= (byte)COMM_SERVER_ID.GY_RMSERVER_ID &&
            MCConfig.Instance.MCFlag <= (byte)COMM_SERVER_ID.DAN_RMSERVER_ID)
        {
            return;
        }
        if (!DataManager.Instance.isTestMode && DataManager.ServeruiID != (byte)PNN_COMM_SERVERUI_ID.RMServer_ID)
        {
            return;
        }
        var comment = string.Format(format, paramlist);
        GameMangerCommand content =
            new GameMangerCommand()
            {
                cmd = GetCmdBytes(comment),
                len = GetCmdLen(comment)
            };
        byte[] buf = ProtoManager.StructToBytes(content);
        NetManager.Instance.SendProto(ProtoDef.GMCommand, buf);
    }


    /// <summary>
    /// 静态方法：强制发送格式化的GM命令
    /// </summary>
    public static void SendGMCommentForce(string format, params object[] paramlist)
    {
        // Applies only the MCFlag gate and skips the test-mode and ServeruiID check, which is what
        // makes this variant forced.
        if (MCConfig.Instance.MCFlag >= (byte)COMM_SERVER_ID.GY_RMSERVER_ID &&
            MCConfig.Instance.MCFlag <= (byte)COMM_SERVER_ID.DAN_RMSERVER_ID)
        {
            return;
        }
        var comment = string.Format(format, paramlist);
        GameMangerCommand content =
            new GameMangerCommand()
            {
                cmd = GetCmdBytes(comment),
                len = GetCmdLen(comment)
            };
        byte[] buf = ProtoManager.StructToBytes(content);
        NetManager.Instance.SendProto(ProtoDef.GMCommand, buf);
    }
    /// <summary>
    /// GM命令的128字节：文本在前，其后补0
    /// </summary>
    private static byte[] GetCmdBytes(string comment)
    {
        byte[] cmd = System.Text.Encoding.UTF8.GetBytes(comment);
        // Array.Resize pads a shorter encoding with zeros and cuts a longer one at 128 bytes. For
        // example, "-warning red 1 0" gives 16 text bytes followed by 112 zeros.
        System.Array.Resize(ref cmd, 128);
        return cmd;
    }

    /// <summary>
    /// GM命令的长度：UTF8字节数，最多128
    /// </summary>
    private static byte GetCmdLen(string comment)
    {
        // The cap keeps the value within a byte and matches the truncated buffer; a 200-byte
        // command reports 128.
        return (byte)System.Math.Min(System.Text.Encoding.UTF8.GetByteCount(comment), 128);
    }

    #region ↓↓↓动画部分
    private void PlayGMOpenAnimation()
    {
        isPlayingAnimation = true;
        // Opening starts from a 5% sliver, grows width over 0.1 s and then height over 0.15 s.
        // isPlayingAnimation clears only when the sequence callback runs.
        transform.localScale = new Vector3(0.05f, 0.05f, 1);
        var sq = DOTween.Sequence();
        sq.Append(transform.DOScaleX(1f, 0.1f).SetEase(Ease.Linear));
        sq.Append(transform.DOScaleY(1f, 0.15f).SetEase(Ease.Linear));
        sq.AppendCallback(OnOpenGMWidgetCallback);
    }
    private void OnOpenGMWidgetCallback()
    {
        isPlayingAnimation = false;
    }

    public void CloseGMWidgetAnimation()
    {
        var sq = DOTween.Sequence();
        // Closing collapses height over 0.15 s before the callback destroys the object.
        sq.Append(transform.DOScaleY(0, 0.15f).SetEase(Ease.Linear));
        sq.AppendCallback(OnCloseGMWidgetCallback);
    }

    private void OnCloseGMWidgetCallback()
    {
        isPlayingAnimation = false;
        Destroy(gameObject);
    }
    #endregion
}

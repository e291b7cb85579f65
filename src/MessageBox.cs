/*
 * Shows a message panel whose text is set through the SetMessage overloads, with an optional
 * countdown that closes the panel itself. Both the close button and the countdown destroy the
 * panel through PannelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MessageBox : MonoBehaviour
{
    // 文字内容
    public TextMeshPro text_msg;
    // 计时
    public TextMeshPro text_time;
    // Close关闭
    public ComplexBtn  btn_close;

    // 计时器窗口关闭的时间；-1为不要自动关闭
    private float m_showTime = -1;
    // 当前已经显示的时间
    private float m_showTiming = 0;

    // Use this for initialization
    void Start()
    {
        InitButtonCallback();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_showTime != -1)
        {
            m_showTiming += Time.deltaTime;

            // Remaining time is rounded up; for example, a 5 s timer after 1.2 s shows Close（4）.
            int seconds = Mathf.CeilToInt(m_showTime - m_showTiming);

            text_time.text = string.Format("Close（{0}）", seconds);

            if (m_showTiming >= m_showTime)
            {
                OnClose();
            }
        }
    }

    #region SetMessage 

    public void SetMessage(string _msg)
    {
        m_showTime = -1;
        m_showTiming = 0;

        text_msg.text = _msg;
    }

    /// <summary>
    /// The args overloads run string.Format, so braces in _msg must match args or a FormatException
    /// is thrown. Overloads without a time set the timer to -1, which turns auto-close off.
    /// </summary>
    public void SetMessage(string _msg, params object[] args)
    {
        string str = string.Format(_msg, args);
        text_msg.text = str;

        m_showTiming = 0;
        m_showTime = -1;
    }

    public void SetMessage(string _msg, float _showTime)
    {
        m_showTiming = 0;

        text_msg.text = _msg;

        m_showTime = _showTime;
    }

    public void SetMessage(string _msg, float _showTime, params object[] args)
    {
        string str = string.Format(_msg, args);

        m_showTime = _showTime;

        text_msg.text = str;

        m_showTiming = 0;
    }
    #endregion

    #region Button Callback
    private void InitButtonCallback()
    {
        btn_close.AddListener(OnClose);
    }


    private void OnClose()
    {
        PannelManager.DestroyPannel();
    }
    #endregion
}

/*
 * Shows one rune device's status for the side given by userid, read from
 * DataManager.runeInfo[userid] every frame. Update checks the connection first. When offline,
 * Offline resets the cached state and labels, and nothing else runs. When online, the state, ring
 * count, countdown and error text are refreshed in that order. State, ring count and countdown
 * redraw only on change, while the error text is rebuilt from the armor and motor flags and posted
 * to EnvWidget every frame.
 */
using UnityEngine;
using System.Text;

public class RuneStateType
{
    public const byte stop = 0;
    public const byte disable = 1;
    public const byte available = 2;
    public const byte achieved = 3;
}

public class RuneItem : MonoBehaviour
{
    /// <summary>
    /// Indexes runeInfo and selects the env ID in GetEnvId: 1 gives 7, 2 gives 8, and any other
    /// value gives 0.
    /// </summary>
    public byte userid;	//1-红色机器人2-蓝色机器人

    public string envName;

    public SpriteRenderer connect;//设备是否在线

    public TMPro.TextMeshPro state;//状态机状态

    public TMPro.TextMeshPro round;//目前激活的环数

    public TMPro.TextMeshPro timedown;//目前的倒计时

    /// <summary>
    /// Cached copies used to detect changes. Offline zeroes m_state and m_round so that non-zero
    /// values redraw after a reconnect.
    /// </summary>
    byte m_connect;
    byte m_state;

    byte m_round;
    byte m_time;

    DataManager m_data;

    // Use this for initialization
    void Start()
    {
        m_data = DataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Offline frames return here, so the EnvWidget error entry is not refreshed while
        // disconnected.
        if (UpdateConnection() == false)
            return;
        UpdateState();
        UpdateRound();
        UpdateTimeDown();

        UpdateErrorLabel();
    }

    bool UpdateConnection()
    {
        m_connect = m_data.runeInfo[userid].connect;

        if (m_connect == 1)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            return true;
        }
        else
        {
            Offline();
            return false;
        }

    }

    //当前状态机为offline时，将UI界面全部恢复为初始状态
    void Offline()
    {
        m_round = 0;
        m_state = 0;
        round.text = "环数：0";
        state.text = "不可激活";
        timedown.text = string.Empty;
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
    }

    void UpdateState()
    {
        if (m_state != m_data.runeInfo[userid].state)
        {
            m_state = m_data.runeInfo[userid].state;

            // 1 and 6 both show 不可激活. Values not listed, such as 0 or anything above 10, leave the
            // text unchanged.
            switch (m_state)
            {
                case 1:
                    state.text = "不可激活";
                    break;
                case 7:
                    state.text = "大可激活";
                    break;
                case 8:
                    state.text = "大激活中";
                    break;
                case 9:
                    state.text = "大已激活";
                    break;
                case 2:
                    state.text = "小可激活";
                    break;
                case 3:
                    state.text = "小激活中";
                    break;
                case 4:
                    state.text = "小已激活";
                    break;
                case 6:
                    state.text = "不可激活";
                    break;
                case 5:
                    state.text = "小冷却中";
                    break;
                case 10:
                    state.text = "大冷却中";
                    break;
            }

        }
    }

    void UpdateRound()
    {
        if (m_round != m_data.runeInfo[userid].round)
        {
            m_round = m_data.runeInfo[userid].round;
            round.text = "环数：" + m_round;
        }
    }

    void UpdateTimeDown()
    {
        // The countdown appears only in states 9 and 4 (大已激活, 小已激活). In any other state it is
        // cleared, and the text is only written when it is not already empty.
        if ((m_state != 9) && (m_state != 4))
        {
            if (!string.IsNullOrEmpty(timedown.text))
                timedown.text = string.Empty;
            return;
        }

        // The empty-text test forces a redraw when entering state 4 or 9, even if the time equals
        // the cached m_time.
        if (m_time != m_data.runeInfo[userid].time || string.IsNullOrEmpty(timedown.text))
        {
            m_time = m_data.runeInfo[userid].time;
            timedown.text = m_time + string.Empty;
        }
    }

    /// <summary>
    /// Collapses the armor flags into one phrase. For example, with armor0 and armor2 set and motor
    /// set, it posts "envName:装甲板02号离线 状态异常 ".
    /// </summary>
    void UpdateErrorLabel()
    {
        if (m_data.runeInfo[userid].error == 0)
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
        else
        {
            StringBuilder description = new StringBuilder();
            description.Append(envName + ":");
            bool addWords = false;
            if (m_data.runeInfo[userid].armor0 == 1)
            {
                description.Append("装甲板0");
                addWords = true;
            }
            if (m_data.runeInfo[userid].armor1 == 1)
            {
                if (addWords)
                    description.Append("1");
                else
                    description.Append("装甲板1");
                addWords = true;
            }
            if (m_data.runeInfo[userid].armor2 == 1)
            {
                if (addWords)
                    description.Append("2");
                else
                    description.Append("装甲板2");
                addWords = true;
            }
            if (m_data.runeInfo[userid].armor3 == 1)
            {
                if (addWords)
                    description.Append("3");
                else
                    description.Append("装甲板3");
                addWords = true;
            }
            if (m_data.runeInfo[userid].armor4 == 1)
            {
                if (addWords)
                    description.Append("4");
                else
                    description.Append("装甲板4");
                addWords = true;
            }
            if (addWords)
                description.Append("号离线 ");
            if (m_data.runeInfo[userid].motor == 1)
            {
                description.Append("状态异常 ");
            }

            string finalDes = description.ToString();
            // A non-zero error with no armor or motor flag leaves only the prefix, which is posted
            // as an empty string, the same as no error.
            if (finalDes == envName + ":")
            {
                EnvWidget.AddError(GetEnvId(), string.Empty);
            }
            else
            {
                EnvWidget.AddError(GetEnvId(), finalDes);
            }
        }
    }

    byte GetEnvId()
    {
        if (userid == 1)
        {
            return 7;
        }
        else if (userid == 2)
        {
            return 8;
        }

        return 0;
    }
}

/*
 * Drives the referee control panel. Buttons either send GM commands directly through GMWidget,
 * open a WarningWidget panel for level 2 and 3 warnings, or hand a prompt and command to
 * UIWidgetFactory.ConfirmOrder. GameProgressNotify messages from MainLoop restyle the middle
 * button, and OnMiddleBtn then acts on the same DataManager progress and pause state. Every frame,
 * Update copies the teams' warning counts from DataManager into the counter labels and drains the
 * six warning countdowns, which yellow warnings and SetCountdownTime fill.
 */
using System;
using UnityEngine;
using DG.Tweening;
using TMPro;
using static ThreadPool;
using UnityEngine.UI;
public class GameControlWidget : MonoBehaviour
{
    public ComplexBtn btn_skipStart;    //跳过Match Start
    public ComplexBtn btn_resetGame;    //重置游戏
    public ComplexBtn btn_reviveAllRobot;   //复活所有机器人
    public ComplexBtn btn_killAllRobot; //杀死所有机器人
    public ComplexBtn btn_killAllRedRobot;  //杀死所有红方机器人
    public ComplexBtn btn_killAllBlueRobot; //杀死所有蓝方机器人
    public ComplexBtn btn_openWebLog;//踢掉所有机器人
    public ComplexBtn btn_tieOrUnusualEnd;//平局
    public ComplexBtn btn_selfcheck;// 裁判员自检
    public ComplexBtn btn_Middle;       //Match start按钮
    public ComplexBtn btn_redLevel1;            //红1级警告
    public ComplexBtn btn_redlevel2;            //红2级警告
    public ComplexBtn btn_redLevel3;            //红3级警告
    public ComplexBtn btn_bluelevel1;           //蓝1级警告
    public ComplexBtn btn_bluelevel2;           //蓝2级警告
    public ComplexBtn btn_bluelevel3;           //蓝3级警告

    public TextMeshPro text_redWarningLevel1;      //红1级警告计数器
    public TextMeshPro text_redWarningLevel2;      //红2级警告计数器
    public TextMeshPro text_redWarningLevel3;      //红3级警告计数器
    public TextMeshPro text_blueWarningLevel1;     //蓝1级警告计数器
    public TextMeshPro text_blueWarningLevel2;     //蓝2级警告计数器
    public TextMeshPro text_blueWarningLevel3;     //蓝3级警告计数器

    public TextMeshPro text_redlevel1countdownTime;//红1级警告计时器
    public TextMeshPro text_redlevel2countdownTime;//红2级警告计时器
    public TextMeshPro text_redlevel3countdownTime;//红3级警告计时器
    public TextMeshPro text_bluelevel1countdownTime;//蓝1级警告计时器
    public TextMeshPro text_bluelevel2countdownTime;//蓝2级警告计时器
    public TextMeshPro text_bluelevel3countdownTime;//蓝3级警告计时器
    /// <summary>
    /// Remaining seconds of each warning countdown, where 0 means stopped; level 1 timers grow by 2
    /// per yellow warning, levels 2 and 3 through SetCountdownTime, and UpdateCountDownTime drains
    /// them each frame.
    /// </summary>
    private float red1;
    private float red2;
    private float red3;
    private float blue1;
    private float blue2;
    private float blue3;
    /// <summary>
    /// Suffix written after the level 2 and 3 countdown numbers; the latest SetCountdownTime call
    /// for that slot replaces it.
    /// </summary>
    private string label_red2 = string.Empty;
    private string label_red3 = string.Empty;
    private string label_blue2 = string.Empty;
    private string lable_blue3 = string.Empty;

    /// <summary>
    /// Sprite, label and collider of the middle button, always restyled together by the SetButton
    /// methods.
    /// </summary>
    public SpriteRenderer sp_Middle;
    public TextMeshPro text_MiddlePro;
    public Collider2D collider_btn;

    private DataManager m_data;
    private SpritesManager m_spritsMgr;

    /// <summary>
    /// Last warning counts shown, compared each frame with DataManager so the labels are rewritten
    /// only when a count changes.
    /// </summary>
    private int red_warningLevel1Sum;
    private int red_warningLevel2Sum;
    private int red_warningLevel3Sum;
    private int blue_warningLevel1Sum;
    private int blue_warningLevel2Sum;
    private int blue_warningLevel3Sum;
    // Use this for initialization
    void Start()
    {
        // Listeners are attached before m_data is fetched, which works because they only run on
        // later clicks.
        InitButtonCallback();
        m_data = DataManager.Instance;
        m_spritsMgr = SpritesManager.Instance;
        //注册事件
        MainLoop.RegisterMessage(EventDef.GameProgressNotify, new Action<GameProgressNotify>(OnGameProgressNotify));
        //隐藏计时器
        text_redlevel1countdownTime.enabled = false;
        // All six timer labels start hidden; each is shown only while its countdown is running.
        text_redlevel2countdownTime.enabled = false;
        text_redlevel3countdownTime.enabled = false;
        text_bluelevel1countdownTime.enabled = false;
        text_bluelevel2countdownTime.enabled = false;
        text_bluelevel3countdownTime.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The counter updates are a cheap compare on frames where nothing changed; the countdown
        // runs after them every frame.
        UpdateRedLevel1();
        UpdateRedLevel2();
        UpdateRedLevel3();
        UpdateBlueLevel1();
        UpdateBlueLevel2();
        UpdateBlueLevel3();
        UpdateCountDownTime();
}
    /// <summary>
    /// Each ComplexBtn gets one handler; the level 2 and 3 warning buttons open a panel instead of
    /// sending a command.
    /// </summary>
    void InitButtonCallback()
    {
        btn_Middle.AddListener(OnMiddleBtn);
        btn_redLevel1.AddListener(OnRedLevel1);
        btn_redlevel2.AddListener(OnRedLevel2);
        btn_redLevel3.AddListener(OnCreateRedLevel3Panel);
        btn_bluelevel1.AddListener(OnBlueLevel1);
        btn_bluelevel2.AddListener(OnBlueLevel2);
        btn_bluelevel3.AddListener(OnCreateBlueLevel3Panel);
        btn_skipStart.AddListener(OnSkipStart);
        btn_resetGame.AddListener(OnResetGame);
        btn_reviveAllRobot.AddListener(OnReviveAllRobot);
        btn_killAllRobot.AddListener(OnKillAllRobot);
        btn_killAllRedRobot.AddListener(OnKillAllRedRobot);
        btn_killAllBlueRobot.AddListener(OnKillAllBlueRobot);
        btn_openWebLog.AddListener(OnKickRobotAll);
        btn_tieOrUnusualEnd.AddListener(OnTie);
        btn_selfcheck.AddListener(OnSelfCheck);
    }
    /// <summary>
    /// Kill-all is disabled only in PROGRESS_MATCH_MUTUAL. A paused state overrides the progress
    /// and shows RESUME, and a progress value with no case leaves the middle button as it was.
    /// </summary>
    void OnGameProgressNotify(GameProgressNotify ev)
    {
        if (ev.curProgress == Progress.PROGRESS_MATCH_MUTUAL)
        {
            btn_killAllRobot.SetIsAble(false);
        }
        else
        {
            btn_killAllRobot.SetIsAble(true);
        }
        if (ev.isPause)
        {
            SetButtonResume();
            return;
        }
        switch (ev.curProgress)
        {
            case Progress.PROGRESS_PRE_MATCH:
                SetButtonStart();
                break;
            
            case Progress.PROGRESS_MATCH_START:
                SetButtonPause();
                break;
            case Progress.PROGRESS_SELFCHECK:
                SetButtonPause();
                break;
            case Progress.PROGRESS_MATCH_END:
                SetButtonDisable();
                break;
            case Progress.PROGRESS_MATCH_MUTUAL:    //双方警告
                SetButtonMutualLevel1();
                break;
            case Progress.PROGRESS_ALLDONE:            //全都结束
                SetButtonReset();
                break;
        }
    }
    #region Public Local Func
    /// <summary>
    /// The action mirrors the state that styled the button: resume when paused, otherwise a command
    /// chosen by progress. In self-check, pausing and resuming also post events so the self-check
    /// loop halts and continues along with the match.
    /// </summary>
    void OnMiddleBtn()
    {
        if (m_data.isPaused)
        {
            GMWidget.SendGMComment("-resume");//恢复
            // Only in self-check does resuming also wake the self-check loop.
            if (m_data.progress == Progress.PROGRESS_SELFCHECK)
            {
                //唤醒线程：自检循环
                ContinueSelfCheckEvent selfcheckEve = new ContinueSelfCheckEvent();
                MainLoop.PostMessage(selfcheckEve);
            }
        }
        else
        {
            switch (m_data.progress)
            {
                //准备阶段
                case Progress.PROGRESS_PRE_MATCH:
                    GMWidget.SendGMComment("-pre");
                    break;
                //红蓝方上场区域行驶
                case Progress.PROGRESS_MATCH_START:
                    GMWidget.SendGMComment("-pause");
                    break;
                //自检
                case Progress.PROGRESS_SELFCHECK:
                    GMWidget.SendGMComment("-pause");
                    //暂停自检线程
                    PauseSelfCheckEvent selfcheckEve = new PauseSelfCheckEvent();
                    MainLoop.PostMessage(selfcheckEve);
                    break;
                //结束
                case Progress.PROGRESS_MATCH_END:
                    GMWidget.SendGMComment("-pause");
                    break;
                //双方警告
                case Progress.PROGRESS_MATCH_MUTUAL://黄牌
                    // In the mutual stage the button gives both teams a yellow warning instead of
                    // sending a progress command.
                    OnYellowCardBoth();//黄牌警告
                    return;
                //全部完毕
                case Progress.PROGRESS_ALLDONE: //重置
                    GMWidget.SendGMComment("-free");
                    break;
            }
        }
    }
    void SendServerRequest(string suffix)
    {
    }
    void SetButtonStart()
    {
        text_MiddlePro.text = "START";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    void SetButtonPause()
    {
        text_MiddlePro.text = "PAUSE";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_pause_normal");
        collider_btn.enabled = true;
    }
    void SetButtonResume()
    {
        text_MiddlePro.text = "RESUME";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    void SetButtonReset()
    {
        text_MiddlePro.text = "RESET";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    /// <summary>
    /// Only this state turns the collider off, so the middle button ignores clicks after the match
    /// ends until a later notification restyles it.
    /// </summary>
    void SetButtonDisable()
    {
        text_MiddlePro.text = "DISABLE";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_pause_gray");
        collider_btn.enabled = false;
    }
    void SetButtonMutualLevel1()
    {
        text_MiddlePro.text = "双方黄牌";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    //双方黄牌
    void OnYellowCardBoth()
    {
        //比赛未开始,不给予警告
        if (m_data.progress != Progress.PROGRESS_MATCH_MUTUAL)
        {
            UIWidgetFactory.ShowMessageBox("Not started, Yellow WARN invalid");
            return;
        }
        //移交到GM模块
        GMWidget.SendGMComment("-warning both 1 0");
        // Shows both level 1 timers and adds 2 seconds to each; presses stack, so two quick
        // presses leave about 4 seconds.
        text_redlevel1countdownTime.enabled = true;
        text_bluelevel1countdownTime.enabled = true;
        red1 += 2;
        blue1 += 2;
        Debug.Log("Both Warnig Yellow");
    }
    //红1级黄牌警告
    void OnRedLevel1()
    {
        //比赛未开始,不给予警告
        if (m_data.progress != Progress.PROGRESS_MATCH_MUTUAL)
        {
            UIWidgetFactory.ShowMessageBox("Not started, Lv1 WARN to B invalid");
            return;
        }
        //移交到GM模块
        GMWidget.SendGMComment("-warning red 1 0");
        text_redlevel1countdownTime.enabled = true;
        // Adds to what remains, so a second warning extends the countdown rather than restarting
        // it.
        red1 += 2;
        Debug.Log("Red Warnig 1");
    }
    //红2级红牌警告
    void OnRedLevel2()
    {
        // While paused no warning panel opens; the level 1 handlers check progress instead and
        // show a message.
        if(m_data.isPaused)//暂停不弹出
        {
            return;
        }
        // The new panel gets a reference to this widget along with the team name and level.
        GameObject warn = UIWidgetFactory.CreateWarningPanel();
        WarningWidget warnWidget = warn.GetComponent<WarningWidget>();
        warnWidget.Init("red", 2, this);
    }
    //红3级红牌警告
    void OnCreateRedLevel3Panel()
    {
        if (m_data.isPaused)//暂停不弹出
        {
            return;
        }
        GameObject warn = UIWidgetFactory.CreateWarningPanel();
        WarningWidget warnWidget = warn.GetComponent<WarningWidget>();
        warnWidget.Init("red", 3, this);
    }
    //蓝1级黄牌警告
    void OnBlueLevel1()
    {
        //比赛未开始,不给予警告
        if (m_data.progress != Progress.PROGRESS_MATCH_MUTUAL)
        {
            UIWidgetFactory.ShowMessageBox("Not started, Lv1 WARN to R invalid");
            return;
        }
        GMWidget.SendGMComment("-warning blue 1 0");
        text_bluelevel1countdownTime.enabled = true;
        blue1 += 2;
        Debug.Log("Blue Warnig 1");
    }
    //蓝2级红牌警告
    void OnBlueLevel2()
    {
        if (m_data.isPaused)//暂停不弹出
        {
            return;
        }
        GameObject warn = UIWidgetFactory.CreateWarningPanel();
        WarningWidget warnWidget = warn.GetComponent<WarningWidget>();
        warnWidget.Init("blue" , 2 ,this);
    }
    //蓝3级红牌警告
    void OnCreateBlueLevel3Panel()
    {
        if (m_data.isPaused)//暂停不弹出
        {
            return;
        }
        GameObject warn = UIWidgetFactory.CreateWarningPanel();
        WarningWidget warnWidget = warn.GetComponent<WarningWidget>();
        warnWidget.Init("blue", 3, this);
    }
    #endregion
    /// <summary>
    /// Red is teamInfos[0] and blue is teamInfos[1]. The cached sum starts at 0, so a count still
    /// at 0 never rewrites the label, which keeps its scene text until the first change.
    /// </summary>
    void UpdateRedLevel1()
    {
        //无变化直接退出
        if (red_warningLevel1Sum == m_data.teamInfos[0].warning1Count)
        {
            return;
        }
        red_warningLevel1Sum = m_data.teamInfos[0].warning1Count;
        // The count is shown in parentheses, so 3 becomes "(3)".
        text_redWarningLevel1.text = "(" + red_warningLevel1Sum + ")";
    }

    void UpdateRedLevel2()
    {
        if (red_warningLevel2Sum == m_data.teamInfos[0].warning2Count)
        {
            return;
        }
        red_warningLevel2Sum = m_data.teamInfos[0].warning2Count;
        text_redWarningLevel2.text = "(" + red_warningLevel2Sum + ")";
    }

    void UpdateRedLevel3()
    {
        if (red_warningLevel3Sum == m_data.teamInfos[0].warning3Count)
        {
            return;
        }
        red_warningLevel3Sum = m_data.teamInfos[0].warning3Count;
        text_redWarningLevel3.text = "(" + red_warningLevel3Sum + ")";
    }

    void UpdateBlueLevel1()
    {
        if (blue_warningLevel1Sum == m_data.teamInfos[1].warning1Count)
        {
            return;
        }
        blue_warningLevel1Sum = m_data.teamInfos[1].warning1Count;
        text_blueWarningLevel1.text = "(" + blue_warningLevel1Sum + ")";
    }

    void UpdateBlueLevel2()
    {
        if (blue_warningLevel2Sum == m_data.teamInfos[1].warning2Count)
        {
            return;
        }
        blue_warningLevel2Sum = m_data.teamInfos[1].warning2Count;
        text_blueWarningLevel2.text = "(" + blue_warningLevel2Sum + ")";
    }

    void UpdateBlueLevel3()
    {
        if (blue_warningLevel3Sum == m_data.teamInfos[1].warning3Count)
        {
            return;
        }
        blue_warningLevel3Sum = m_data.teamInfos[1].warning3Count;
        text_blueWarningLevel3.text = "(" + blue_warningLevel3Sum + ")";
    }
    //倒计时更新
    void UpdateCountDownTime()
    {
        // Each timer counts down by the frame time only while it is non-zero. When it drops below
        // zero it is clamped to 0 and its label hidden, but the text is still written, so the
        // hidden label ends at "0.0". For example, red1 at 2 with 0.02 s frames gives 1.98 and
        // shows "2.0"; after about 100 frames it clamps.
        if (red1 != 0)
        {
            red1 -= Time.deltaTime;
            if (red1 < 0)
            {
                red1 = 0;
                text_redlevel1countdownTime.enabled = false;
            }
            text_redlevel1countdownTime.text = string.Format("{0:F1}", red1);
        }
        if (red2 != 0)
        {
            red2 -= Time.deltaTime;
            if (red2 < 0)
            {
                red2 = 0;
                text_redlevel2countdownTime.enabled = false;
            }
            // Levels 2 and 3 append the suffix stored by SetCountdownTime right after the
            // one-decimal number.
            text_redlevel2countdownTime.text = string.Format("{0:F1}{1}", red2, label_red2);
        }
        if (red3 != 0)
        {
            red3 -= Time.deltaTime;
            if (red3 < 0)
            {
                red3 = 0;
                text_redlevel3countdownTime.enabled = false;
            }
            text_redlevel3countdownTime.text = string.Format("{0:F1}{1}", red3, label_red3);
        }
        if (blue1 != 0)
        {
            blue1 -= Time.deltaTime;
            if (blue1 < 0)
            {
                blue1 = 0;
                text_bluelevel1countdownTime.enabled = false;
            }
            text_bluelevel1countdownTime.text = string.Format("{0:F1}", blue1);
        }
        if (blue2 != 0)
        {
            blue2 -= Time.deltaTime;
            if (blue2 < 0)
            {
                blue2 = 0;
                text_bluelevel2countdownTime.enabled = false;
            }
            text_bluelevel2countdownTime.text = string.Format("{0:F1}{1}", blue2, label_blue2);
        }
        if (blue3 != 0)
        {
            blue3 -= Time.deltaTime;
            if (blue3 < 0)
            {
                blue3 = 0;
                text_bluelevel3countdownTime.enabled = false;
            }
            text_bluelevel3countdownTime.text = string.Format("{0:F1}{1}", blue3, lable_blue3);
        }
        // Hides any label left visible while its timer is 0, such as one enabled by
        // SetCountdownTime with time 0, which never enters the countdown branches above.
        if (red1 == 0 && text_redlevel1countdownTime.enabled == true)
        {
            text_redlevel1countdownTime.enabled = false;
        }
        if (red2 == 0 && text_redlevel2countdownTime.enabled == true)
        {
            text_redlevel2countdownTime.enabled = false;
        }
        if (red3 == 0 && text_redlevel3countdownTime.enabled == true)
        {
            text_redlevel3countdownTime.enabled = false;
        }
        if (blue1 == 0 && text_bluelevel1countdownTime.enabled == true)
        {
            text_bluelevel1countdownTime.enabled = false;
        }
        if (blue2 == 0 && text_bluelevel2countdownTime.enabled == true)
        {
            text_bluelevel2countdownTime.enabled = false;
        }
        if (blue3 == 0 && text_bluelevel3countdownTime.enabled == true)
        {
            text_bluelevel3countdownTime.enabled = false;
        }
    }

    /// <summary>
    /// Progress 0 is treated as no server connection. Otherwise ConfirmOrder receives a prompt and
    /// the command string, here "-start".
    /// </summary>
    void OnSkipStart()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm Match Start", "-start");
        }
    }
    void OnResetGame()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm Match Reset", "-free");
        }
    }
    /// <summary>
    /// Revive is offered only outside the mutual and all-done stages; in those two stages the click
    /// does nothing and shows no message.
    /// </summary>
    void OnReviveAllRobot()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else if (m_data.progress != Progress.PROGRESS_MATCH_MUTUAL && m_data.progress != Progress.PROGRESS_ALLDONE)
        {
            UIWidgetFactory.ConfirmOrder("Confirm All Robots Reviveal", "-reliveall -1");
        }
    }
    void OnKillAllRobot()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            // Going by the prompts, -1 goes with all robots, 0 with red and 1 with blue.
            UIWidgetFactory.ConfirmOrder("Confirm All Robots Kill", "-killall -1");
        }
    }
    void OnKillAllRedRobot()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm All Red Robots Kill", "-killall 0");
        }
    }
    void OnKillAllBlueRobot()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm All Blue Robots Kill", "-killall 1");
        }
    }
    /// <summary>
    /// Uses the same stage rule as revive, so in the mutual and all-done stages the click is
    /// silently ignored.
    /// </summary>
    void OnKickRobotAll()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else if (m_data.progress != Progress.PROGRESS_MATCH_MUTUAL && m_data.progress != Progress.PROGRESS_ALLDONE)
        {
            UIWidgetFactory.ConfirmOrder("Confirm All Robots Kick Off", "-kickall -1");
        }
    }
    void OnTie()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm Draw", "-win 2");
        }
    }

    void OnSelfCheck()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
        {
            UIWidgetFactory.ConfirmOrder("Confirm Match SelfCheck", "-check");
        }
    }
    /// <summary>
    /// Adds time to the level 2 or 3 countdown of team 1 (red) or team 2 (blue), stores txt as its
    /// suffix and shows the label. Any other team and level pair is ignored. The time adds to what
    /// remains: red2 at 5.3 plus time 10 gives 15.3.
    /// </summary>
    public void SetCountdownTime(string txt, int time, int level, int team)
    {

        if (team == 1 && level == 2)
        {
            red2 += time;
            label_red2 = txt;
            text_redlevel2countdownTime.enabled = true;
        }
        else if (team == 1 && level == 3)
        {
            red3 += time;
            label_red3 = txt;
            text_redlevel3countdownTime.enabled = true;
        }
        else if (team == 2 && level == 2)
        {
            blue2 += time;
            label_blue2 = txt;
            text_bluelevel2countdownTime.enabled = true;
        }
        else if (team == 2 && level == 3)
        {
            blue3 += time;
            lable_blue3 = txt;
            text_bluelevel3countdownTime.enabled = true;
        }
    }
}

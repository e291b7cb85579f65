/*
 * Drives the match HUD. Every frame, Update polls DataManager and copies the round, both team
 * scores, the five per-round winner markers and the countdown into TextMeshPro and sprite
 * renderers. The scores, markers and countdown keep a last-shown copy, so each is rewritten only
 * when its source value changes. Progress notifications arrive through MainLoop and are forwarded
 * to GameStatusWidget, and a progress of 1 also resets the countdown to "0:00". The menu button
 * opens the GameMenuWidget panel.
 */
using System;
using UnityEngine;
using TMPro;
using static ThreadPool;

public class GameProgressWidget : MonoBehaviour
{
    public TextMeshPro meshpro_countDownTime;
    public TextMeshPro meshpro_redScore;
    public TextMeshPro meshpro_blueScore;
    public TextMeshPro meshpro_gameRounds;
    public SpriteRenderer[] winnerArr;

    public GameStatusWidget statusWidget;
    //打开菜单按钮
    public GameObject btn_OpenMenu;

    private DataManager m_dataMgr;
    private SpritesManager m_spMgr;
    private int m_redScore;
    private int m_blueScore;
    private int m_gameRounds;
    private int m_total_gameRounds;
    private int[] m_winnerArr;
    /// <summary>
    /// Starting at -1 means that a non-negative leftTime differs on the first check, so the
    /// countdown text is written then.
    /// </summary>
    private float m_time = -1;

    void Awake()
    {
        m_dataMgr = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
    }
    // Use this for initialization
    void Start()
    {
        InitButtonCallback();
        // These five slots match winnerArr. Because they start at 0, a record of 0 writes no
        // sprite until it changes, and the prefab's sprite stays in place.
        m_winnerArr = new int[5];
        ResetGameWidget();
        MainLoop.RegisterMessage(EventDef.GameProgressNotify, new Action<GameProgressNotify>(OnGameProgressNotify));
    }

    void Update()
    {
        UpdateRounds();
        UpdateRedScore();
        UpdateBlueScore();
        UpdateWinnerArr();
        // While progress is 1, the countdown is not refreshed, so the "0:00" written by
        // ResetGameWidget on that notification stays on screen.
        if(m_dataMgr.progress == 1)
        {
            return;
        }
        UpdateCountDownTime();      
    }

    void OnGameProgressNotify(GameProgressNotify ev)
    {
        statusWidget.ChangeProgress(ev.curProgress, ev.isPause);
        if (ev.curProgress == 1)
        {
            ResetGameWidget();
        }
    }

    public void UpdateCountDownTime()
    {
        if(m_time == m_dataMgr.leftTime)
        {
            return;
        }
        m_time = m_dataMgr.leftTime;
        // Rounding up keeps a partial second visible: a leftTime of 65.2 becomes 66 and is shown
        // as "1:06", with D2 padding the seconds to two digits.
        int leftTime = (int)Math.Ceiling(m_dataMgr.leftTime);
        meshpro_countDownTime.text = string.Format("{0}:{1:D2}", leftTime / 60, leftTime % 60);
    }

    void UpdateRounds()
    {
        m_gameRounds = m_dataMgr.currentRound;
        m_total_gameRounds = m_dataMgr.totalRound;
        // A total of 0 is shown as "-/-". Unlike the other fields, this text is rebuilt every
        // frame.
        if (m_total_gameRounds == 0)
        {
            meshpro_gameRounds.text = "Round -/-";
        }
        else
        {
            meshpro_gameRounds.text = "Round " + m_gameRounds + "/" + m_total_gameRounds;
        }
    }

    void UpdateRedScore()
    {
        // m_redScore starts at 0, so a score of 0 is not written until the score changes.
        // teamInfos needs at least two entries, because index 1 is read for the blue side.
        if(m_redScore == m_dataMgr.teamInfos[0].score)
        {
            return;
        }
        m_redScore = m_dataMgr.teamInfos[0].score;
        meshpro_redScore.text = m_redScore + string.Empty;
    }

    void UpdateBlueScore()
    {
        if (m_blueScore == m_dataMgr.teamInfos[1].score)
        {
            return;
        }
        m_blueScore = m_dataMgr.teamInfos[1].score;
        meshpro_blueScore.text = m_blueScore + string.Empty;
    }

    void UpdateWinnerArr()
    {
        // records needs at least five entries and winnerArr needs five renderers. A record of 1
        // selects the red sprite, 2 selects blue, and any other value selects gray.
        for (int i = 0; i < m_winnerArr.Length; i++)
        {
            if (m_winnerArr[i] != m_dataMgr.records[i])
            {
                m_winnerArr[i] = m_dataMgr.records[i];
                if (m_winnerArr[i] == 1)
                {
                    winnerArr[i].sprite = m_spMgr.GetSprite("gmp_count_round_red");
                }
                else if (m_winnerArr[i] == 2)
                {
                    winnerArr[i].sprite = m_spMgr.GetSprite("gmp_count_round_blue");
                }
                else
                {
                    winnerArr[i].sprite = m_spMgr.GetSprite("gmp_count_round_gray");
                }
            }
        }
    }
    public void ResetGameWidget()
    {
        ClearCountDownTime();
    }

    public void ClearRedScore()
    {
        meshpro_redScore.text = "0";
    }

    public void ClearBlueScore()
    {
        meshpro_blueScore.text = "0";
    }

    public void ClearCountDownTime()
    {
        meshpro_countDownTime.text = "0:00";
    }
    public void ClearGameRounds()
    {
        meshpro_gameRounds.text = "Round1";
    }

    public void ClearGameWinnerSprite()
    {
        // m_winnerArr is left unchanged here, so UpdateWinnerArr redraws a slot only when its
        // record later differs from the cached value.
        Sprite grayFlog = m_spMgr.GetSprite("gmp_count_round_gray");
        winnerArr[0].sprite = grayFlog;
        winnerArr[1].sprite = grayFlog;
        winnerArr[2].sprite = grayFlog;
        winnerArr[3].sprite = grayFlog;
        winnerArr[4].sprite = grayFlog;
    }

    void InitButtonCallback()
    {
        btn_OpenMenu.GetComponent<ComplexBtn>().AddListener(OnOpenGameMenu);
    }
    void OnOpenGameMenu()
    {
        PannelManager.CreatePannel("Prefabs/PannelWidget/GameMenuWidget", true);
    }
}

/*
 * Shows and sets the win mode stored in DataManager.winMode, using three buttons, each with a
 * label and an icon. Clicking a button writes the mode to DataManager, sends a "-winmode N" GM
 * command and logs an info line. Update compares the cached mode with DataManager every frame. Any
 * change, from a button or from elsewhere, redraws the highlight on the next frame. The selected
 * option gets a white label and the "robot_main_alive" sprite; the others get grey labels and
 * "robot_main_death".
 */
using TMPro;
using UnityEngine;

public class GameSetPanel : MonoBehaviour
{
    #region Variable Define
    public SpriteBtn btn_BaseBlood;
    public SpriteBtn btn_AllRobotBlood;
    public SpriteBtn btn_RobotAliveNumber;

    public TextMeshPro text_BaseBlood;
    public TextMeshPro text_AllRobotBlood;
    public TextMeshPro text_RobotAliveNumber;

    public SpriteRenderer sprite_BaseBlood;
    public SpriteRenderer sprite_AllRobotBlood;
    public SpriteRenderer sprite_RobotAliveNumber;

    /// <summary>
    /// Last mode drawn; compared each frame with DataManager.winMode to decide when to redraw.
    /// </summary>
    private int m_WinMode;
    private DataManager m_dataMgr;
    private SpritesManager m_spMgr;
    #endregion

    void Start()
    {
        m_spMgr = SpritesManager.Instance;
        m_dataMgr = DataManager.Instance;
        // The first draw happens before the listeners are attached, so the panel opens already
        // showing the stored mode.
        UpdateWinMode();
        InitButtonCallBack();
    }

    void Update()
    {
        // A button handler changes DataManager.winMode but not m_WinMode. The mismatch triggers
        // the redraw one frame after the click.
        if (m_WinMode != m_dataMgr.winMode)
        {
            UpdateWinMode();
        }
    }

    void InitButtonCallBack()
    {
        btn_BaseBlood.AddListener(SendWinModeOfBaseBlood);
        btn_AllRobotBlood.AddListener(SendWinModeOfAllRobotBlood);
        btn_RobotAliveNumber.AddListener(SendWinModeOfRobotAliveNumber);
    }

    void UpdateWinMode()
    {
        // The cached value is updated before the switch, so the same mode is not redrawn again
        // next frame.
        m_WinMode = m_dataMgr.winMode;
        switch(m_WinMode)
        {
            // Mode 1 is base HP, 2 is total team HP and 3 is surviving robot count. Any other
            // value, such as 0, greys out all three.
            case 1:
                BaseBlood();
                break;
            case 2:
                AllRobotBlood();
                break;
            case 3:
                RobotAliveNumber();
                break;
            default:
                NonoWinMode();
                break;
        }
    }

    // 主基地血量
    void BaseBlood()
    {
        // White (1,1,1) marks the selected option, and grey 0.5 marks the others.
        text_BaseBlood.color = new Color(1, 1, 1);
        text_AllRobotBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_RobotAliveNumber.color = new Color(0.5f, 0.5f, 0.5f);

        sprite_BaseBlood.sprite = m_spMgr.GetSprite("robot_main_alive");
        sprite_AllRobotBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_RobotAliveNumber.sprite = m_spMgr.GetSprite("robot_main_death");
    }

    // 整队血量
    void AllRobotBlood()
    {
        text_BaseBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_AllRobotBlood.color = new Color(1, 1, 1);
        text_RobotAliveNumber.color = new Color(0.5f, 0.5f, 0.5f);

        sprite_BaseBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_AllRobotBlood.sprite = m_spMgr.GetSprite("robot_main_alive");
        sprite_RobotAliveNumber.sprite = m_spMgr.GetSprite("robot_main_death");
    }

    // 生存数量
    void RobotAliveNumber()
    {
        text_BaseBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_AllRobotBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_RobotAliveNumber.color = new Color(1, 1, 1);

        sprite_BaseBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_AllRobotBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_RobotAliveNumber.sprite = m_spMgr.GetSprite("robot_main_alive");
    }

    // 没有胜利模式时显示的值
    void NonoWinMode()
    {
        text_BaseBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_AllRobotBlood.color = new Color(0.5f, 0.5f, 0.5f);
        text_RobotAliveNumber.color = new Color(0.5f, 0.5f, 0.5f);

        sprite_BaseBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_AllRobotBlood.sprite = m_spMgr.GetSprite("robot_main_death");
        sprite_RobotAliveNumber.sprite = m_spMgr.GetSprite("robot_main_death");
    }






    // 发送胜利模式1
    void SendWinModeOfBaseBlood()
    {
        // The local value is set first, so the panel redraws from DataManager even if the GM
        // command does not change anything there.
        m_dataMgr.winMode = 1;
        GMWidget.SendGMComment("-winmode {0}", 1);
        // The log text sent with each mode states that the calculation is not implemented.
        LogManager.AddInfoLog("CALC：Base HP  Function Not Implemented");
    }

    // 发送胜利模式2
    void SendWinModeOfAllRobotBlood()
    {
        m_dataMgr.winMode = 2;
        GMWidget.SendGMComment("-winmode {0}", 2);
        LogManager.AddInfoLog("CALC：Robot Total HP  Function Not Implemented");
    }

    // 发送胜利模式3
    void SendWinModeOfRobotAliveNumber()
    {
        m_dataMgr.winMode = 3;
        GMWidget.SendGMComment("-winmode {0}", 3);
        LogManager.AddInfoLog("CALC：Alive Robot Number  Function Not Implemented");
    }
}

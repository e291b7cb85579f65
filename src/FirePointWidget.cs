/*
 * Shows one fire support point from DataManager.firePointStatus, indexed by firePointID. Start
 * loads the sprites and sets grey defaults. Each frame, Update compares the stored online and
 * current-robot values with the shared status and redraws only on change. The control button opens
 * the SubPannelFirePoint prefab and hands it this firePointID.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


/*
 *火力支援点 脚本
 */
class FirePointWidget : MonoBehaviour
{
    public SpriteRenderer firePointObj;//火力支援点名称
    public SpriteRenderer firePointFrameObj;//火力支援点外框
    public SpriteRenderer firePointdeviceBack;//设备背景
    public SpriteBtn btnControl;//控制按钮
    public TextMeshPro curRobot;//使用支援点的机器人
    #region  sprite
    Sprite firePoint_frame_gray;
    Sprite firePoint_frame_red;
    Sprite firePoint_frame_blue;
    Sprite firePoint_frame_green;
    Sprite firePoint_main_gray;
    Sprite firePoint_main_green;
    Sprite firePoint_main_red;
    Sprite firePoint_main_blue;
    Sprite firePoint_main_black;
    Sprite firePoint_bg_green_normal;
    Sprite firePoint_bg_green_click;
    Sprite firePoint_bg_red_normal;
    Sprite firePoint_bg_red_click;
    Sprite firePoint_bg_blue_normal;
    Sprite firePoint_bg_blue_click;
    Sprite firePoint_bg_gray;
    #endregion
    public int firePointID;//火力支援点ID
    /// <summary>
    /// Cached copies of the last applied status. Both start at 0, so a status that reads 0 from the
    /// start causes no redraw and the defaults remain.
    /// </summary>
    public int online;//火力支援点在线状态
    public int currentRobotID;
    
    SpritesManager m_spMgr;
    DataManager m_data;
    void Start()
    {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
        // The sprites must be loaded before the defaults below are assigned from them.
        LoadFirePointSprites();

        firePointdeviceBack.sprite = firePoint_bg_gray;
        firePointObj.sprite = firePoint_main_gray;
        btnControl.AddListener(OnClicKBtnControl);
    }
    private void LoadFirePointSprites()
    {
        firePoint_main_gray = m_spMgr.GetSprite("env_firepoint_gray");
        firePoint_main_black = m_spMgr.GetSprite("env_firepoint_black");
        firePoint_main_blue = m_spMgr.GetSprite("env_firepoint_blue");
        firePoint_main_red = m_spMgr.GetSprite("env_firepoint_red");
        firePoint_main_green = m_spMgr.GetSprite("env_firepoint_green");

        firePoint_frame_gray = m_spMgr.GetSprite("env_bg_gray");
        firePoint_frame_green = m_spMgr.GetSprite("env_bg_green");
        firePoint_frame_blue = m_spMgr.GetSprite("env_bg_blue");
        firePoint_frame_red = m_spMgr.GetSprite("env_bg_red");

        firePoint_bg_green_normal = m_spMgr.GetSprite("env_green_normal");
        firePoint_bg_green_click = m_spMgr.GetSprite("env_green_click");
        firePoint_bg_blue_normal = m_spMgr.GetSprite("env_blue_normal");
        firePoint_bg_blue_click = m_spMgr.GetSprite("env_blue_click");
        firePoint_bg_red_normal = m_spMgr.GetSprite("env_red_normal");
        firePoint_bg_red_click = m_spMgr.GetSprite("env_red_click");
        firePoint_bg_gray = m_spMgr.GetSprite("env_gray");
    }

    private void OnClicKBtnControl()
    {
        GameObject g = PannelManager.CreatePannel("Prefabs/PannelWidget/SubPannelFirePoint", true);
        // The sub-panel learns which point it belongs to only through this assignment after
        // creation.
        g.GetComponent<SubPannelFirePointWidget>().firePointID = firePointID;
    }

    void Update()
    {
        // firePointStatus is indexed by firePointID directly, so firePointID must be a valid index
        // into it.
        if (online != m_data.firePointStatus[firePointID].online)
        {
            online = m_data.firePointStatus[firePointID].online;
            CheckFirePointOnline();
        }
        if (currentRobotID != m_data.firePointStatus[firePointID].curRobot)
        {
            currentRobotID = m_data.firePointStatus[firePointID].curRobot;
            // IDs 1 to 11 show as red, e.g. 3 becomes "R3". IDs 101 to 199 show as blue with 100
            // removed, e.g. 103 becomes "B3". Anything else clears the label and restores grey.
            if (currentRobotID >= 1 && currentRobotID < 12)
            {
                curRobot.text = "R" + currentRobotID;
                firePointObj.sprite = firePoint_main_red;
                firePointdeviceBack.sprite = firePoint_bg_red_normal;
            }
            else if (currentRobotID >= 101 && currentRobotID < 200)
            {
                curRobot.text = "B" + (currentRobotID - 100);
                firePointObj.sprite = firePoint_main_blue;
                firePointdeviceBack.sprite = firePoint_bg_blue_normal;
            }
            else
            {
                curRobot.text = string.Empty;
                firePointObj.sprite = firePoint_main_gray;
                firePointdeviceBack.sprite = firePoint_bg_gray;
            }

        }
    }
    void CheckFirePointOnline()
    {
        // Offline gives a grey frame. Online gives green only for points 1 and 2; other IDs keep
        // their current frame, and values other than the two constants change nothing.
        if (online == ConstWidget.B_FALSE)
        {
            firePointFrameObj.sprite = firePoint_frame_gray;
        }
        else if (online == ConstWidget.B_TRUE)
        {
            if (firePointID == 1)
            {
                firePointFrameObj.sprite = firePoint_frame_green;
            }
            else if (firePointID == 2)
            {
                firePointFrameObj.sprite = firePoint_frame_green;
            }
        }
    }
}

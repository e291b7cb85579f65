/*
 * Draws a summary tile for one magazine from DataManager.magazineStatus[magazienID]: team-coloured
 * or gray sprites for the online state, the current and total bullet counts, and an alarm widget
 * shown while either error code is non-zero. Start loads its sprites by name from SpritesManager,
 * applies the gray defaults and hides the alarm. After that, Update redraws each part only when
 * the shared value differs from its cached copy. The button opens the SubPannelMagazine panel and
 * hands it this tile's magazienID.
 */
using UnityEngine;

//弹药装置
class MagazineWidget : MonoBehaviour
{
    //子弹剩余量
    public TMPro.TextMeshPro currentBulletsObj;
    //子弹总数
    public TMPro.TextMeshPro totalBulletsObj;
    public SpriteRenderer magazineObj;
    public SpriteRenderer magazineFrameObj;
    public SpriteRenderer rune_device_back;
    public SpriteBtn btnControl;
    /// <summary>
    /// Sprites are not set in the inspector; Start fetches them by name from SpritesManager.
    /// </summary>
    Sprite magazine_frame_gray;
    Sprite magazine_frame_red;
    Sprite magazine_frame_blue;
    Sprite magazine_frame_green;

    public GameObject errorCodeWidget; //异常报警widget

    Sprite magazine_main_gray;
    Sprite magazine_main_green;
    Sprite magazine_main_red;
    Sprite magazine_main_blue;
    Sprite magazine_main_black;

    Sprite magazine_bg_green_normal;
    Sprite magazine_bg_green_click;
    Sprite magazine_bg_red_normal;
    Sprite magazine_bg_red_click;
    Sprite magazine_bg_blue_normal;
    Sprite magazine_bg_blue_click;
    Sprite magazine_bg_gray;

    public int magazienID;//弹仓ID
    /// <summary>
    /// Public, but Update overwrites them whenever the shared data differs. Both start at 0, so
    /// while the server reports 0 the text objects keep their scene text.
    /// </summary>
    public int currentBullets;//剩余子弹数
    public int totalBullets;//子弹总数



    DataManager m_data;
    SpritesManager m_spMgr;

    /// <summary>
    /// Starts at 0, and Start calls CheckMagazineOnline with this value, so the tile is drawn gray
    /// until the data reports 1.
    /// </summary>
    int online;
    ushort priErrorCode;
    ushort subErrorCode;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;

        magazine_frame_gray = m_spMgr.GetSprite("env_bg_gray");
        magazine_frame_red = m_spMgr.GetSprite("env_bg_red");
        magazine_frame_blue = m_spMgr.GetSprite("env_bg_blue");

        magazine_main_gray = m_spMgr.GetSprite("env_bullet_gray");
        magazine_main_black = m_spMgr.GetSprite("env_bullet_black");
        magazine_main_blue = m_spMgr.GetSprite("env_bullet_blue");
        magazine_main_red = m_spMgr.GetSprite("env_bullet_red");
        magazine_main_green = m_spMgr.GetSprite("env_bullet_green");
        magazine_frame_gray = m_spMgr.GetSprite("env_bg_gray");
        magazine_frame_green = m_spMgr.GetSprite("env_bg_green");
        magazine_frame_blue = m_spMgr.GetSprite("env_bg_blue");
        magazine_frame_red = m_spMgr.GetSprite("env_bg_red");


        magazine_bg_green_normal = m_spMgr.GetSprite("env_green_normal");
        magazine_bg_green_click = m_spMgr.GetSprite("env_green_click");
        magazine_bg_blue_normal = m_spMgr.GetSprite("env_blue_normal");
        magazine_bg_blue_click = m_spMgr.GetSprite("env_blue_click");
        magazine_bg_red_normal = m_spMgr.GetSprite("env_red_normal");
        magazine_bg_red_click = m_spMgr.GetSprite("env_red_click");

        magazine_bg_gray = m_spMgr.GetSprite("env_gray");

        rune_device_back.sprite = magazine_bg_gray;
        magazineObj.sprite = magazine_main_gray;

        // Runs before any data is read, drawing the offline look from the default online value of
        // 0.
        CheckMagazineOnline();


        btnControl.AddListener(OnClicKBtnControl);//按钮监听
        errorCodeWidget.SetActive(false);
    }

    //点击按钮 創建子窗 开启基地弹药补给界面
    void OnClicKBtnControl()
    {
       GameObject Pannel = PannelManager.CreatePannel("Prefabs/PannelWidget/SubPannelMagazine", true);
       // Set right after creation, before the new panel's first Update reads magazineStatus with
       // it, so both views show the same magazine.
       Pannel.GetComponent<SubPannelMagazineWidget>().magazienID = magazienID;
    }

    // Update is called once per frame
    void Update()
    {

        // One check covers both codes because they drive a single widget: it is shown if either
        // code is non-zero and hidden only when both are 0.
        if (priErrorCode != m_data.magazineStatus[magazienID].priErrorCode || subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;

            if (priErrorCode != 0 || subErrorCode != 0)
            {
                errorCodeWidget.SetActive(true);
            }
            else
            {
                errorCodeWidget.SetActive(false);
            }
        }
        if (online != m_data.magazineStatus[magazienID].online)
        {
            online = m_data.magazineStatus[magazienID].online;

            CheckMagazineOnline();
        }

        if (currentBullets != m_data.magazineStatus[magazienID].curBullet)
        {
            currentBullets = m_data.magazineStatus[magazienID].curBullet;
            // Concatenating with string.Empty turns the count into text; for example, 150 becomes
            // "150".
            currentBulletsObj.text = string.Empty + currentBullets;
        }

        if (totalBullets != m_data.magazineStatus[magazienID].TotalBullet)
        {
            totalBullets = m_data.magazineStatus[magazienID].TotalBullet;
            totalBulletsObj.text = string.Empty + totalBullets;
        }
    }

    void CheckMagazineOnline()
    {
        if (online == 0)
        {
            magazineFrameObj.sprite = magazine_frame_gray;
            magazineObj.sprite = magazine_main_gray;
        }
        else if (online == 1)
        {
            // Only IDs 1 (red) and 2 (blue) have colours. An online magazine with any other ID
            // keeps its previous sprites, which are gray from Start.
            if (magazienID == 1)
            {
                magazineObj.sprite = magazine_main_red;
                magazineFrameObj.sprite = magazine_frame_red;
            }
            else if (magazienID == 2)
            {
                magazineObj.sprite = magazine_main_blue;
                magazineFrameObj.sprite = magazine_frame_blue;
            }
        }
    }
}

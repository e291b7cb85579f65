/*
 * Shows the name of the current competition mode. Update polls DataManager.GameMode each frame and
 * rewrites the text only when it changes, and clicking btn_Mode creates the GameModeWidget panel.
 */
using UnityEngine;
using TMPro;

public class GameModeBtn : MonoBehaviour
{
    public GameObject btn_Mode;//按钮
    private TextMeshPro textMode;//文本
    private int m_curMode;//当前模式
    private DataManager m_data;//数据类

    void Start()
    {
        m_data = DataManager.Instance;
        // The label is the first TextMeshPro found in this object's children.
        textMode = base.gameObject.GetComponentInChildren<TextMeshPro>();
        // Runs while m_curMode is still its default 0, before GameMode is read; the first Update
        // then syncs it if the mode differs.
        UpdateGameMode();
        InitButtonCallback();
    }

    void Update()
    {
        if (m_curMode != m_data.GameMode)//模式存在变动
        {
            m_curMode = m_data.GameMode;
            UpdateGameMode();
        }
    }

    void InitButtonCallback()
    {
        btn_Mode.GetComponent<SpriteBtn>().AddListener(OnOpenModePanel);
    }

    void OnOpenModePanel()
    {
        PannelManager.CreatePannel("Prefabs/GameMode/GameModeWidget", true);
    }
    //更新赛制
    void UpdateGameMode()
    {
        switch (m_curMode)
        {
            case SystemValue.STANDARDSYSTEM:
                textMode.text = "Standard Competition System";
                break;
            case SystemValue.ICRASYSTEM:
                textMode.text = "ICRA";
                break;
            case SystemValue.STUDENTSYSTEM:
                textMode.text = "Competition System for Student";
                break;
            case SystemValue.CUSTOMA:
                textMode.text = "Custom A";
                break;
            case SystemValue.CUSTOMB:
                textMode.text = "Custom B";
                break;
            case SystemValue.CUSTOMC:
                textMode.text = "1V1";
                break;
            // Any mode value without a case here shows the invalid label.
            default:
                textMode.text = "Invalid Competition System";
                break;
        }
    }
}

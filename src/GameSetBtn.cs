/*
 * Opens the game-settings panel prefab when the assigned SpriteBtn is clicked; the listener is
 * registered in Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameSetBtn : MonoBehaviour
{
    #region Variable Define
    public GameObject btn_Set;
    #endregion

    void Start()
    {
        // The listener is attached once, in Start, so btn_Set must already hold a SpriteBtn
        // component when this object starts.
        InitButtonCallback();
    }

    // 初始化按钮回调
    void InitButtonCallback()
    {
        // GetComponent is called on btn_Set, so a missing SpriteBtn would fail here when the
        // object starts.
        btn_Set.GetComponent<SpriteBtn>().AddListener(OnOpenGameSetPanel);
    }

    void OnOpenGameSetPanel()
    {
        PannelManager.CreatePannel("Prefabs/GameSet/GameSetPanel", true);
    }
}

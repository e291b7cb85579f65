/*
 * Sub-panel for a fire support point; its return button closes it through
 * PannelManager.DestroyPannel.
 */
using UnityEngine;
using TMPro;


class SubPannelFirePointWidget : MonoBehaviour
{
    public SpriteBtn BtnReturn;
    public int firePointID;

    void Start()
    {
        BtnReturn.AddListener(OnBtnReturn);
    }

    private void OnBtnReturn()
    {
        PannelManager.DestroyPannel();
    }

    void Update()
    {

    }
}

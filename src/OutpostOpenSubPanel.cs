using UnityEngine;

//控制前哨站的子窗按钮
public class OutpostOpenSubPanel : MonoBehaviour {
    public ComplexBtn BtnOpenSubPanel;

    // Use this for initialization
    void Start () {
        BtnOpenSubPanel.AddListener(OnBtnOpenSubPanel);
    }
    void OnBtnOpenSubPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/OutpostPanel", true);
    }
    // Update is called once per frame
    void Update () {
		
	}
}

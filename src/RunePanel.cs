using UnityEngine;

//风车的子窗
public class RunePanel : MonoBehaviour {
    public ComplexBtn stop;//紧急制动按钮

    // Use this for initialization
    void Start () {
        stop.AddListener(OnStop);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnStop()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        GMWidget.SendGMComment("-rune {0} {1}", 1, 11);
        GMWidget.SendGMComment("-rune {0} {1}", 2, 11);

        UIWidgetFactory.ShowMessageBox("已发送紧急停止请求");

    }

}

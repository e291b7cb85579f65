/*
 * Toggles the rotation direction on each click. After checking the server connection, it flips
 * bRound, relabels txt and sends a "-runerotate" GM command: 1 when the label becomes 正转, 0 when
 * it becomes 反转.
 */
using UnityEngine;

//正反转按钮
public class Btn_RuneRound : MonoBehaviour {
    public ComplexBtn btn_round;
    public TMPro.TextMeshPro txt;
    /// <summary>
    /// Starts false, so the first successful click sends 1.
    /// </summary>
    bool bRound = false;

    //正反转的按钮状态
    byte foreward = 5;
    byte rollback = 6;
    // Use this for initialization
    void Start () {
        btn_round.AddListener(Onclicked);
    }

    //监听点击
    void Onclicked()
    {
        if (!bRound)
        {
            // A missing connection shows "未连接服务器" and returns before bRound changes, so the same
            // direction is attempted on the next click.
            if (!Utility.IsConnectServer())
            {
                UIWidgetFactory.ShowMessageBox("未连接服务器");
                return;
            }
            bRound = true;
            txt.text = "正转";
            GMWidget.SendGMComment("-runerotate {0}", 1);

        }
        else
        {
            if (bRound == true)
            {
                if (!Utility.IsConnectServer())
                {
                    UIWidgetFactory.ShowMessageBox("未连接服务器");
                    return;
                }
                bRound = false;
                txt.text = "反转";
               
                GMWidget.SendGMComment("-runerotate {0}", 0);

            }

        }
      

    }

    // Update is called once per frame
    void Update () {
		
	}
    
}

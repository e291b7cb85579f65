/*
 * The open and close buttons send a "-testmode" GM command with 1 or 0, but only when
 * DataManager.ServeruiID is 60. Every frame, the status text is set to 打开 or 关闭 according to
 * DataManager.Instance.isTestMode.
 */
using UnityEngine;
using TMPro;

public class TestMode : MonoBehaviour
{
    public TextMeshPro status;
    public ComplexBtn BtnOpenTestMode;
    public ComplexBtn BtnCloseTestMode;
    private DataManager m_data;
    void Start()
    {
        this.m_data = DataManager.Instance;
        this.BtnOpenTestMode.AddListener(OnBtnOpenTestMode);
        this.BtnCloseTestMode.AddListener(OnBtnCloseTestMode);
    }

    void OnBtnCloseTestMode()
    {
        if(DataManager.ServeruiID == 60)
        {
            GMWidget.SendGMCommentForce("-testmode {0}", 0);
            Debug.Log("关闭测试模式");
        }
    }

    void OnBtnOpenTestMode()
    {
        if(DataManager.ServeruiID == 60)
        {
            GMWidget.SendGMCommentForce("-testmode {0}", 1);
            Debug.Log("打开测试模式");
        }
    }

    void Update()
    {
        if (DataManager.Instance.isTestMode)
        {
            this.status.text = "打开";
        }
        else
        {
            this.status.text = "关闭";
        }
    }
}

/*
 * Binds three buttons to server actions and, every frame, writes 打开 or 关闭 to the status text
 * according to DataManager.Instance.isTestMode. The show and hide buttons send a "-console" GM
 * command with 1 or 0, but only when DataManager.ServeruiID is 60; otherwise they do nothing. The
 * close button passes RMServer and AdapterSvrS0 to Utility.KillProcess with no such check.
 */
using UnityEngine;
using TMPro;

public class ServerConsole : MonoBehaviour
{
    public TextMeshPro status;
    public ComplexBtn BtnOpenConsole;
    public ComplexBtn BtnHideConsole;
    public ComplexBtn BtnCloseConsole;
    private DataManager m_data;
    void Start()
    {
        this.m_data = DataManager.Instance;
        this.BtnOpenConsole.AddListener(OnBtnOpenConsole);
        this.BtnCloseConsole.AddListener(OnBtnCloseConsole);
        this.BtnHideConsole.AddListener(OnBtnBtnHideConsole);
    }

    void OnBtnBtnHideConsole()
    {
        if(DataManager.ServeruiID == 60)
        {
            GMWidget.SendGMCommentForce("-console {0}", 0);
        Debug.Log("隐藏服务器console");
        }
    }

    void OnBtnCloseConsole()
    {
        Utility.KillProcess("RMServer");
        Utility.KillProcess("AdapterSvrS0");
        Debug.Log("关闭服务器");
    }

    void OnBtnOpenConsole()
    {
        if(DataManager.ServeruiID == 60)
        {
            GMWidget.SendGMCommentForce("-console {0}", 1);
            Debug.Log("显示服务器console");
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

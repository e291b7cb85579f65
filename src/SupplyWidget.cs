/*
 * Shows the status of the one supply station chosen by Init. Update does nothing until Init has
 * set an id from 1 to 4. After that, each frame it reads DataManager.supplyStatus for that id,
 * shows online or offline, and when online refreshes the counts, the state text and the fault
 * list. Start must run first, since it stores the DataManager used by Update and the button
 * handlers. The two buttons send GM clear and reload commands once a login has been confirmed.
 */
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SupplyWidget : MonoBehaviour
{
    private int m_userid;
    public TextMeshPro title;
    public TextMeshPro connect;
    public TextMeshPro state;
    public TextMeshPro usableBox;//可用盒数
    public TextMeshPro studentUsableBulletsNum;
    public TextMeshPro usedBox;//已用盒数
    public TextMeshPro usedBulletsNum;
    public TextMeshPro bulletsLeakNum;
    public TextMeshPro nextAddBulletsNum;
    public TextMeshPro makeFreedNum;
    public TextMeshPro curFreedNum;
    public TextMeshPro error;
    public ComplexBtn clearBullets;
    public ComplexBtn reloadBullets;

    private DataManager m_data;


    private int m_connect;
    private int m_state;
    private int m_errortype;
    private int m_usableBox;
    private int m_studentUsableNum;
    private int m_usedBox;
    private int m_studentUsedNum;
    private uint m_leakNum;
    private int m_nextAddNum;
    private int m_makeFreedBox;
    private int m_curFreedBox;



    /// <summary>
    /// Sets the station id and the title. An id outside 1–4 leaves the title unchanged and keeps
    /// Update idle.
    /// </summary>
    public void Init(byte userid)
    {
        m_userid = userid;

        if (m_userid == 1) title.text = "红方1号补给站";
        if (m_userid == 2) title.text = "红方2号补给站";
        if (m_userid == 3) title.text = "蓝方1号补给站";
        if (m_userid == 4) title.text = "蓝方2号补给站";
    }


    // Use this for initialization
    private void Start()
    {
        m_data = DataManager.Instance;
        clearBullets.AddListener(OnClearBullets);
        reloadBullets.AddListener(OnReloadBullets);
    }

    // Update is called once per frame
    private void Update()
    {
        // m_userid starts at 0, so nothing runs before Init supplies a valid id.
        if (m_userid != 1 && m_userid != 2 && m_userid != 3 && m_userid != 4) return;

        // When offline, the state and fault labels are not refreshed and keep their last text.
        if (!UpdateConnection()) return;
        UpdateInfos();
        UpdateState();
        UpdateErrorState();
    }


    /// <summary>
    /// 更新连接状态
    /// </summary>
    /// <returns></returns>
    private bool UpdateConnection()
    {
        // The compare-then-assign only caches the value; the label below is set every frame either
        // way.
        if (m_connect != m_data.supplyStatus[m_userid].connect)
        {
            m_connect = m_data.supplyStatus[m_userid].connect;
        }

        if (m_connect == 1)
        {
            connect.text = "在线";
            return true;
        }
        else
        {
            connect.text = "离线";
            // Only the number labels are zeroed; the state and fault text stay as they were.
            ClearUIData();
            return false;
        }
    }



    private void UpdateInfos()
    {
        if (m_studentUsableNum != m_data.supplyStatus[m_userid].usableBullets)
        {
            m_studentUsableNum = m_data.supplyStatus[m_userid].usableBullets;
        }
        if (m_studentUsedNum != m_data.supplyStatus[m_userid].usedBullets)
        {
            m_studentUsedNum = m_data.supplyStatus[m_userid].usedBullets;
        }
        if (m_nextAddNum != m_data.supplyStatus[m_userid].nextaddBullets)
        {
            m_nextAddNum = m_data.supplyStatus[m_userid].nextaddBullets;
        }
        m_usableBox = m_data.supplyStatus[m_userid].readyBox;
        m_usedBox = m_data.supplyStatus[m_userid].freedBox;

        // Box counts are shown as bullets at 50 per box, e.g. readyBox 3 displays "150".
        usableBox.text = m_usableBox * 50 + "";
        studentUsableBulletsNum.text = m_studentUsableNum + "";
        usedBox.text = m_usedBox * 50 + "";
        usedBulletsNum.text = m_studentUsedNum + "";
        bulletsLeakNum.text = m_leakNum + "";
        nextAddBulletsNum.text = m_nextAddNum + "";
    }

    private void UpdateState()
    {
        //刷新补给站状态
        if (m_state != m_data.supplyStatus[m_userid].state)
        {
            // The label is rewritten only when the state differs from the cached value, which
            // starts at 0. Codes outside 0–3 leave the previous text.
            m_state = m_data.supplyStatus[m_userid].state;
            switch (m_state)
            {
                case 0:
                    state.text = "空闲";
                    break;
                case 2:
                    state.text = "装填中";
                    break;
                case 1:
                    state.text = "释放中";
                    break;
                case 3:
                    state.text = "无初始化";
                    break;
            }
        }
    }

    private void UpdateErrorState()
    {
        int[] errors = m_data.supplyStatus[m_userid].errorCodeArr;
        //刷新故障状态
        if (errors[0] == 0)
        {
            // A first code of 0 means no faults. The second assignment is the one that remains, so
            // the label ends up empty.
            error.text = "无";
            error.text = string.Empty;
        }
        else
        {
            StringBuilder str = new StringBuilder();
            foreach (int item in m_data.supplyStatus[m_userid].errorCodeArr)
            {
                // Codes are compared as whole ints. Code 8 has its own text here, and unknown
                // codes add nothing.
                if (item == 1)
                {
                    str.Append("拨弹轮0号故障 ");
                }
                if (item == 2)
                {
                    str.Append("拨弹轮1号故障 ");
                }
                if (item == 3)
                {
                    str.Append("拨弹轮通道选择器0号故障 ");
                }
                if (item == 4)
                {
                    str.Append("供弹盒0号故障 ");
                }
                if (item == 5)
                {
                    str.Append("供弹盒1号故障 ");
                }
                if (item == 6)
                {
                    str.Append("供弹盒2号故障 ");
                }
                if (item == 7)
                {
                    str.Append("挡板故障 ");
                }
                if(item == 8)
                {
                    str.Append("子弹称故障 ");
                }
            }
            error.text = str.ToString();
        }
    }

    /// <summary>
    /// Zeroes only the number labels; the connection text is set by the caller.
    /// </summary>
    private void ClearUIData()
    {
        usableBox.text = "0";
        studentUsableBulletsNum.text = "0";
        usedBox.text = "0";
        usedBulletsNum.text = "0";
        bulletsLeakNum.text = "0";
        nextAddBulletsNum.text = "0";
        makeFreedNum.text = "0";
        curFreedNum.text = "0";
    }

    #region 按钮回调
    private void OnClearBullets()
    {
        if (m_data.LoginStatus != DataManager.LOGIN_STATUS_LOGINED)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
        }
        else
        {
            // Sends the supplyfreed command with the station id and 1800, then confirms with a
            // message built from the title text.
            GMWidget.SendGMComment("-supplyfreed {0} {1}", m_userid, 1800);
            UIWidgetFactory.ShowMessageBox("已请求清空{0}", title.text);
        }
    }

    private void OnReloadBullets()
    {
        if (m_data.LoginStatus != DataManager.LOGIN_STATUS_LOGINED)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
        }
        else
        {
            // Reload is sent without a confirmation dialog or a follow-up message.
            GMWidget.SendGMComment("-supplyreload {0} {1}", m_userid, 1);          
        }
    }
    #endregion
}

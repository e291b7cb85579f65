/*
 * Drives one supply-station row, chosen by userid, from DataManager.supplyStatus[userid] every
 * frame. It always updates the connection sprite. When connected, it also shows state, bullet and
 * box counts, the last or current supplier and the countdown to the next bullet addition. The add
 * and reload buttons are enabled only while the station is idle. Once more than a second has
 * passed, it builds a fault summary and passes it to the parent SupplyPanel through
 * SetSupplyErrorLabel. Button handlers check the login first, then send GM command strings; reset
 * and restart go through a confirmation.
 */
using System;
using System.Text;
using TMPro;
using UnityEngine;
public class SupplyPanelItem : MonoBehaviour
{
    public int userid;
    public SpriteRenderer connectLabel;
    public TextMeshPro stateLabel;
    public TextMeshPro useableLabel;
    public TextMeshPro usedLabel;
    public TextMeshPro useableBoxLabel;
    public TextMeshPro usedBoxLable;
    public TextMeshPro makerLabel;
    public TextMeshPro nextAddBulletLabel;
    public ComplexBtn add50Btn;
    public ComplexBtn add100Btn;
    public ComplexBtn add200Btn;
    public ComplexBtn restartBtn;
    public ComplexBtn reloadBtn;
    public ComplexBtn resetBtn;
    public SupplyPanel parent;
    /// <summary>
    /// Copy of supplyStatus connect. 1 means online; any other value is treated as offline.
    /// </summary>
    private int m_connect;
    private int m_state;
    private int m_useable;
    private int m_used;
    private int m_useableBox;
    private int m_usedBox;

    private float m_timing = 0;
    private DataManager m_data;

    private void Start()
    {
        m_data = DataManager.Instance;
        add50Btn.AddListener(OnAdd50);
        add100Btn.AddListener(OnAdd100);
        add200Btn.AddListener(OnAdd200);
        restartBtn.AddListener(OnRestartAll);
        reloadBtn.AddListener(OnReload);
        resetBtn.AddListener(OnReset);
    }

    private void Update()
    {
        UpdateConnection();
        if (m_connect == 1)
        {
            // UpdateState must run before UpdateOther, which reads the m_state set here to choose
            // its wording.
            UpdateState();
            UpdateBullet();
            UpdateOther();
        }
        // Buttons are updated even while offline, and they read the state straight from
        // supplyStatus rather than the cleared m_state.
        UpdateButtons();

        // m_timing is never reset here, so once it passes one second UpdateErrorState runs on
        // every frame.
        m_timing += Time.deltaTime;

        if (m_timing > 1)
        {
            UpdateErrorState();
        }
    }

    private void UpdateConnection()
    {
        m_connect = m_data.supplyStatus[userid].connect;
        if (m_connect == 1)
        {
            connectLabel.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
        else
        {
            connectLabel.sprite = SpritesManager.GetSprite_Static("robot_error");
            // While offline, this runs every frame, blanking the labels and the parent's error
            // text for this station.
            ClearItemData();
        }

    }

    private void UpdateState()
    {
        m_state = m_data.supplyStatus[userid].state;
        // Codes 0–3 map to fixed labels; any other code leaves the previous text on screen.
        switch (m_state)
        {
            case 0:
                stateLabel.text = "空闲";
                break;
            case 2:
                stateLabel.text = "装填中";
                break;
            case 1:
                stateLabel.text = "释放中";
                break;
            case 3:
                stateLabel.text = "无初始化";
                break;
        }
    }

    private void UpdateBullet()
    {
        m_used = m_data.supplyStatus[userid].usedBullets;
        m_useable = m_data.supplyStatus[userid].usableBullets;
        m_usedBox = m_data.supplyStatus[userid].freedBox;
        m_useableBox = m_data.supplyStatus[userid].readyBox;

        usedLabel.text = "已用：" + m_used + "颗";
        useableLabel.text = "可用：" + m_useable + "颗";
        usedBoxLable.text = "已释放：" + m_usedBox + "盒";
        useableBoxLabel.text = "可释放：" + m_useableBox + "盒";
    }

    private void UpdateOther()
    {
        int makerid = m_data.supplyStatus[userid].makerRobotid;
        int add_bullet = m_data.supplyStatus[userid].makeBullets;
        // makerRobotid 0 means no supply has been recorded yet.
        if (makerid == 0)
        {
            makerLabel.text = "无补弹记录";
        }
        else
        {
            string makername = GetMakerName(makerid);
            // State 1, the releasing state, is worded as the current supply; every other state is
            // worded as the last supply.
            if (m_state == 1)
            {
                makerLabel.text = string.Format("当前补弹：{0} {1}颗", makername, add_bullet);
            }
            else
            {
                makerLabel.text = string.Format("最后补弹：{0} {1}颗", makername, add_bullet);
            }
        }

        // The remaining time is rounded up to whole seconds, e.g. 2.1 becomes 3 and 3.0 stays 3.
        int second = (int)Math.Ceiling(m_data.supplyStatus[userid].timespan);
        int addbullet = m_data.supplyStatus[userid].nextaddBullets;
        nextAddBulletLabel.text = string.Format("{0}s后加可用弹{1}颗", second, addbullet);
    }

    /// <summary>
    /// Id 60 maps to the referee label, 1–10 to "R" plus the id, and 101–110 to "B" plus the id
    /// minus 100 (e.g. 104 gives B4). Any other id, such as 11 or 111, gives an empty name.
    /// </summary>
    private string GetMakerName(int makerid)
    {
        string makername = string.Empty;
        if (makerid == 60)
        {
            makername = "裁判";
        }

        if (makerid >= 1 && makerid <= 10)
        {
            makername = "R" + makerid;
        }

        if (makerid >= 101 && makerid <= 110)
        {
            makername = "B" + (makerid - 100);
        }
        return makername;
    }

    private void UpdateButtons()
    {
        // Only state 0 enables the add and reload buttons. The restart and reset buttons are not
        // touched here and stay clickable.
        if (m_data.supplyStatus[userid].state == 0)
        {
            EnableAllButton();
        }
        else
        {
            DisableAllButton();
        }
    }

    private void DisableAllButton()
    {
        DisableButton(add50Btn);
        DisableButton(add100Btn);
        DisableButton(add200Btn);
        DisableButton(reloadBtn);
    }

    private void EnableAllButton()
    {
        EnableButton(add50Btn);
        EnableButton(add100Btn);
        EnableButton(add200Btn);
        EnableButton(reloadBtn);
    }

    /// <summary>
    /// Disabling the collider stops clicks, and the first child sprite is greyed. Both components
    /// must exist on btn_obj or its children.
    /// </summary>
    private void DisableButton(ComplexBtn btn)
    {
        BoxCollider2D col = btn.btn_obj.GetComponent<BoxCollider2D>();
        SpriteRenderer spt = btn.btn_obj.GetComponentInChildren<SpriteRenderer>();
        col.enabled = false;
        spt.color = parent.graycolor;
    }

    private void EnableButton(ComplexBtn btn)
    {
        BoxCollider2D col = btn.btn_obj.GetComponent<BoxCollider2D>();
        SpriteRenderer spt = btn.btn_obj.GetComponentInChildren<SpriteRenderer>();
        col.enabled = true;
        // Stations 1 and 2 get the red color and 3 and 4 the blue one. Any other userid gets a
        // working collider but keeps the grey color.
        if (userid == 1 || userid == 2)
        {
            spt.color = parent.redcolor;
        }
        if (userid == 3 || userid == 4)
        {
            spt.color = parent.bluecolro;
        }
    }

    private void UpdateErrorState()
    {
        int[] errors = m_data.supplyStatus[userid].errorCodeArr;
        // The first entry being 0 is read as no faults at all, whatever later entries hold. A null
        // array or an offline station also clears the label.
        if (errors == null || errors[0] == 0 || m_data.supplyStatus[userid].connect == 0)
        {
            parent.SetSupplyErrorLabel(userid, string.Empty);
        }
        else
        {
            StringBuilder str = new StringBuilder();
            str.Append(GetSupplyName() + ":");
            //空闲但是未初始化
            if (m_data.supplyStatus[userid].state == 3)
            {
                str.Append("无初始化 ");
            }
            //补给站已经空了，再加弹是无效的
            if (m_data.supplyStatus[userid].readyBox <= 0)
            {
                str.Append("补给站空 ");
            }

            byte error;
            foreach (int item in m_data.supplyStatus[userid].errorCodeArr)
            {
                // Each code is cut to a byte before comparing, so in the default unchecked context
                // 257 would match 1.
                error = (byte)item;

                if (error == 1)
                {
                    str.Append("拨弹轮0号故障 ");
                }
                if (error == 2)
                {
                    str.Append("拨弹轮1号故障 ");
                }
                if (error == 3)
                {
                    str.Append("拨弹轮通道选择器0号故障 ");
                }
                if (error == 4)
                {
                    str.Append("供弹盒0号故障 ");
                }
                if (error == 5)
                {
                    str.Append("供弹盒1号故障 ");
                }
                if (error == 6)
                {
                    str.Append("供弹盒2号故障 ");
                }
                if (error == 7)
                {
                    str.Append("挡板故障 ");
                }
                // Compared against a named constant rather than a literal.
                if (error == SupplyErrorCodeType.Scales)
                {
                    str.Append("弹丸称重故障 ");
                }
            }

            string allstr = str.ToString();
            string supplyname = GetSupplyName() + ":";
            // Only the name prefix was written, meaning no known code matched, so the label is
            // cleared instead of showing a bare prefix.
            if (allstr == supplyname)
            {
                parent.SetSupplyErrorLabel(userid, string.Empty);
            }
            else
            {
                parent.SetSupplyErrorLabel(userid, allstr);
            }
        }
    }

    private void OnAdd50()
    {
        if (!IsConnectServer())
            return;

        // The middle argument is 60, the same id that GetMakerName labels as the referee. The last
        // argument is the bullet count.
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", userid, 60, 50);
    }

    private void OnAdd100()
    {
        if (!IsConnectServer())
            return;
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", userid, 60, 100);
    }

    private void OnAdd200()
    {
        if (!IsConnectServer())
            return;
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", userid, 60, 200);
    }

    private void OnReload()
    {
        if (!IsConnectServer())
            return;
        GMWidget.SendGMComment("-supplyreload {0} {1}", userid, 1);
    }

    private void OnReset()
    {
        if (!IsConnectServer())
            return;
        // Reset is not sent directly. ConfirmOrder gets the prompt and the command template, both
        // filled with userid.
        UIWidgetFactory.ConfirmOrder("确认重置{0}号补给站", "-supplyreset {0}", userid);
    }

    private void OnRestartAll()
    {
        if (!IsConnectServer())
            return;
        UIWidgetFactory.ConfirmOrder("确认重启{0}号补给站", "-supplyrestart {0}", userid);
    }

    /// <summary>
    /// Every button handler calls this first. When not logged in, it shows a message box and
    /// returns false, so no command is sent.
    /// </summary>
    private bool IsConnectServer()
    {
        if (m_data.LoginStatus != DataManager.LOGIN_STATUS_LOGINED)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Only the state, used and usable labels are reset. The box, maker and countdown labels keep
    /// their last text.
    /// </summary>
    private void ClearItemData()
    {
        m_used = 0;
        m_state = 0;
        m_useable = 0;
        m_usedBox = 0;
        m_useableBox = 0;

        stateLabel.text = "离线";
        usedLabel.text = "已用:" + 0;
        useableLabel.text = "可用:" + 0;
        parent.SetSupplyErrorLabel(userid, string.Empty);
    }

    /// <summary>
    /// Ids 1–4 map to fixed names. Any other id gives an empty name, which makes the fault prefix
    /// just ":".
    /// </summary>
    private string GetSupplyName()
    {
        string name = string.Empty;
        if (userid == 1)
        {
            name = "红方1号补给站";
        }
        if (userid == 2)
        {
            name = "红方2号补给站";
        }
        if (userid == 3)
        {
            name = "蓝方1号补给站";
        }
        if (userid == 4)
        {
            name = "蓝方2号补给站";
        }
        return name;
    }

}

/*
 * Control panel that applies one command to all four supply stations at once. Each handler first
 * calls IsConnectServer; when DataManager.LoginStatus is not ON_LOGIN, a message box is shown and
 * nothing is sent. Otherwise the same command goes to stations 1 to 4 through GMWidget.
 * SetSupplyErrorLabel writes a text to the error label of one station id.
 */
using UnityEngine;

/// <summary>
/// 补给站控制代码
/// </summary>
public class SupplyPanel : MonoBehaviour
{
    public Color redcolor;
    public Color bluecolro;
    public Color greencolor;
    public Color graycolor;

    public SupplyPanelItem red1;
    public SupplyPanelItem red2;
    public SupplyPanelItem blue1;
    public SupplyPanelItem blue2;

    public ComplexBtn restartAll;
    public ComplexBtn reloadAll;
    public ComplexBtn unreloadAll;
    public ComplexBtn add50All;
    public ComplexBtn add100All;
    public ComplexBtn add200All;

    public TMPro.TextMeshPro red1ErrorLabel;
    public TMPro.TextMeshPro red2ErrorLabel;
    public TMPro.TextMeshPro blue1Errorlabel;
    public TMPro.TextMeshPro blue2Errorlabel;

    DataManager m_data;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        restartAll.AddListener(OnRestartAll);
        reloadAll.AddListener(OnReloadAll);
        unreloadAll.AddListener(OnUnReloadAll);
        add50All.AddListener(OnAdd50All);
        add100All.AddListener(OnAdd100All);
        add200All.AddListener(OnAdd200All);
    }
    
    private void OnRestartAll()
    {
        if (!IsConnectServer())
        {
            return;
        }
        
        // Restart also requires match progress 1 or 2, which the message calls the ready state.
        // The connection check runs first, so an operator who is not logged in sees only the
        // not-connected box.
        if (m_data.progress != 1 && m_data.progress != 2)
        {
            UIWidgetFactory.ShowMessageBox("只有在就绪状态下才能进行清空所有补给站子弹");
            return;
        }
        // Commands are sent one per station in order 1 to 4, with no check between sends.
        GMWidget.SendGMComment("-supplyrestart {0}", 1);
        GMWidget.SendGMComment("-supplyrestart {0}", 2);
        GMWidget.SendGMComment("-supplyrestart {0}", 3);
        GMWidget.SendGMComment("-supplyrestart {0}", 4);
    }



    private void OnReloadAll()
    {
        if (!IsConnectServer())
        {
            return;
        }
        // A second argument of 1 requests a reload; OnUnReloadAll sends the same command with 0.
        GMWidget.SendGMComment("-supplyreload {0} {1}", 1, 1);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 2, 1);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 3, 1);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 4, 1);
    }

    private void OnUnReloadAll()
    {
        if (!IsConnectServer())
        {
            return;
        }
        GMWidget.SendGMComment("-supplyreload {0} {1}", 1, 0);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 2, 0);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 3, 0);
        GMWidget.SendGMComment("-supplyreload {0} {1}", 4, 0);
    }

    private void OnAdd50All()
    {
        if (!IsConnectServer())
        {
            return;
        }
        // Each add button sends SupplyEnum.SPEED with its amount of 50, 100 or 200 to every
        // station.
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 1, (byte)SupplyEnum.SPEED, 50);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 2, (byte)SupplyEnum.SPEED, 50);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 3, (byte)SupplyEnum.SPEED, 50);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 4, (byte)SupplyEnum.SPEED, 50);
    }

    private void OnAdd100All()
    {
        if (!IsConnectServer())
        {
            return;
        }
        
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 1, (byte)SupplyEnum.SPEED, 100);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 2, (byte)SupplyEnum.SPEED, 100);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 3, (byte)SupplyEnum.SPEED, 100);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 4, (byte)SupplyEnum.SPEED, 100);
    }

    private void OnAdd200All()
    {
        if (!IsConnectServer())
        {
            return;
        }
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 1, (byte)SupplyEnum.SPEED, 200);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 2, (byte)SupplyEnum.SPEED, 200);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 3, (byte)SupplyEnum.SPEED, 200);
        GMWidget.SendGMComment("-supplyfreed {0} {1} {2}", 4, (byte)SupplyEnum.SPEED, 200);
    }

    private bool IsConnectServer()
    {
        // The only gate shared by all handlers is the login check. It returns false after showing
        // the message box.
        if (m_data.LoginStatus != (int)LoginEnum.ON_LOGIN)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Ids 1 and 2 set the red labels and 3 and 4 the blue ones, the same numbering
    /// SupplyItem.GetEnvId uses. Any other id changes nothing.
    /// </summary>
    public void SetSupplyErrorLabel(int supplyId, string val) {
        if(supplyId == 1) {
            red1ErrorLabel.text = val;
        }
        if(supplyId == 2) {
            red2ErrorLabel.text = val;
        }
        if(supplyId == 3) {
            blue1Errorlabel.text = val;
        }
        if(supplyId == 4) {
            blue2Errorlabel.text = val;
        }
    }
}

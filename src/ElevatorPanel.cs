/*
 * Full elevator control panel. It shows the connection icon and hosts nine ElevatorBtnItem buttons
 * plus four group commands. Start hands the panel to each button through Init, so the buttons can
 * use colorDark and colorLight. Update only tracks the connection icon. Each group button sends
 * one "-elevatormulti" command with a fixed numeric argument.
 */
using UnityEngine;

public class ElevatorPanel : MonoBehaviour
{
    /// <summary>
    /// ElevatorBtnItem paints the current direction with colorLight and the other with colorDark.
    /// </summary>
    public Color colorDark;
    public Color colorLight;
    public SpriteRenderer connect;
    public TMPro.TextMeshPro errorLabel;
    public GameObject[] btnArr;
    ElevatorBtnItem[] scriteArr;
    public ComplexBtn firstUpBtn;
    public ComplexBtn lastUpBtn;
    public ComplexBtn allUp;
    public ComplexBtn allDown;
    
    DataManager m_data = null;
    int m_connect = 0;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        firstUpBtn.AddListener(OnFirstUp);
        lastUpBtn.AddListener(OnLastUp);
        allUp.AddListener(OnAllUp);
        allDown.AddListener(OnAllDown);
        // btnArr needs nine entries, each carrying an ElevatorBtnItem, or Init is called on null
        // and throws.
        scriteArr = new ElevatorBtnItem[9];
        for(int i = 0; i < 9; i++)
        {
            scriteArr[i] = btnArr[i].GetComponent<ElevatorBtnItem>();
            scriteArr[i].Init(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!Utility.IsConnectServer() || m_data.elevatorInfo==null || m_data.elevatorInfo.report == null)
        {
            // The label is assigned only when it still has text, so it isn't rewritten every frame
            // while disconnected.
            if(errorLabel.text != string.Empty)
            {
                errorLabel.text = string.Empty;
            }
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            return;
        }
        UpdateConnection();
    }

    void UpdateConnection()
    {
        m_connect = m_data.elevatorInfo.connect;
        // Connect values other than offline or online leave the icon unchanged.
        if (m_connect == (int)offlineState.offline)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        if (m_connect == (int)offlineState.online)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
    }

    void OnFirstUp()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        GMWidget.SendGMComment("-elevatormulti {0}", 0xba);
    }

    void OnLastUp()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        GMWidget.SendGMComment("-elevatormulti {0}", 0x1ff);
    }

    void OnAllUp()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        GMWidget.SendGMComment("-elevatormulti {0}", 0x1ff);
    }

    void OnAllDown()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        // The all-down command sends 0 as its argument.
        GMWidget.SendGMComment("-elevatormulti {0}", 0x0);
    }
}

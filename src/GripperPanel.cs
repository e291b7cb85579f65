/*
 * Detail panel for the five grippers. Buttons send -drop GM commands, either for one slot or with
 * 255 from the all-up button, each after a connection check. Each frame, Update first refreshes
 * the error label. If the server is connected and gripper data exists, it then updates the
 * connection sprite and each slot's grip and ore texts; otherwise it blanks the label and shows
 * the error sprite.
 */
using UnityEngine;
using TMPro;

public class GripperPanel : MonoBehaviour
{
    public SpriteRenderer connect;
    public TextMeshPro errorLabel;

    public ComplexBtn btnopen1;
    public ComplexBtn btnopen2;
    public ComplexBtn btnopen3;
    public ComplexBtn btnopen4;
    public ComplexBtn btnopen5;
    public TextMeshPro[] stateArr;
    public TextMeshPro[] stateIro;
    public ComplexBtn allUp;


    DataManager m_data;
    int m_connect = 0;
    void Start()
    {
        m_data = DataManager.Instance;
        allUp.AddListener(OnAllUp);

        btnopen1.AddListener(OnOpen1);
        btnopen2.AddListener(OnOpen2);
        btnopen3.AddListener(OnOpen3);
        btnopen4.AddListener(OnOpen4);
        btnopen5.AddListener(OnOpen5);
    }
    private void OnOpen1()
    {
        DropGripper(1);
    }
    private void OnOpen2()
    {
        DropGripper(2);
    }
    private void OnOpen3()
    {
        DropGripper(3);
    }
    private void OnOpen4()
    {
        DropGripper(4);
    }
    private void OnOpen5()
    {
        DropGripper(5);
    }
    private void DropGripper(int i)
    {
        // Single-slot drops check LoginStatus, while OnAllUp checks Utility.IsConnectServer; slots
        // are numbered 1 to 5 here.
        if (m_data.LoginStatus != ConstWidget.B_TRUE)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        GMWidget.SendGMComment("-drop {0}", i);
    }
    void Update()
    {
        // UpdateError runs before UpdateConnection, so it sees the m_connect value from the
        // previous frame, which is 0 on the first frame.
        UpdateError();
        if (!Utility.IsConnectServer() || m_data.gripper == null)
        {
            if (errorLabel.text != string.Empty)
            {
                errorLabel.text = string.Empty;
            }
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            return;
        }

        UpdateConnection();

        UpdateState();
    }

    private void UpdateState()
    {
        // stateArr and stateIro need at least five entries each, matching the gripper's arrays.
        for (int i = 0; i < 5; i++)
        {
            if (m_data.gripper.gripperStates[i] == 1)
            {
                stateArr[i].text = "抓紧";
            }
            else
            {
                stateArr[i].text = "打开";
            }
            // An ID of 1 shows ore present; any other value shows none.
            if (m_data.gripper.IDs[i] == 1)
            {
                stateIro[i].text = "有矿石";
            }
            else
            {
                stateIro[i].text = "无矿石";
            }
        }
    }

    private void UpdateConnection()
    {
        m_connect = m_data.gripper.isconnect;
        if (m_connect == ConstWidget.B_FALSE)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        if (m_connect == ConstWidget.B_TRUE)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
    }

    private void OnAllUp()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        GMWidget.SendGMComment("-drop {0}", 255);
    }

    private void UpdateError()
    {
        string strIRO = string.Empty;
        if (m_data.gripper == null)
        {
            return;
        }
        if (m_connect != ConstWidget.B_TRUE)
        {
            return;
        }
        for (int i = 0; i < 5; i++)
        {
            if (m_data.gripper.errors[i] == 1)
            {
                // Example: errors at slots 1 and 4 give "机械爪: 2号  5号  错误".
                strIRO += string.Format(" {0}号 ", i + 1);
            }
        }
        if (strIRO != string.Empty)
        {
            errorLabel.text = string.Format("机械爪:{0} 错误", strIRO);
        }
        else
        {
            errorLabel.text = string.Empty;
        }

    }
}

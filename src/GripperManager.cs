/*
 * Summary widget for the five-slot gripper in DataManager.gripper. Each frame, when the server is
 * connected and gripper data exists, Update refreshes the connection sprite and each slot's open
 * or gripping text. It also sends an error message to EnvWidget under ENV.GRIPPER and keeps
 * DataManager.hasGripperException in step with it. Otherwise Clear shows the error sprite. A
 * button opens the GripperPanel prefab.
 */
using TMPro;
using UnityEngine;

public class GripperManager : MonoBehaviour
{
    public SpriteRenderer connect;
    public TextMeshPro[] stateArr;
    public ComplexBtn openElevatorPanel;
    DataManager m_data;
    int m_connect = 0;
    public string envName = "机械爪";

    /// <summary>
    /// Slot count used by every loop; stateArr and the gripper's state, error and ID arrays need at
    /// least this many entries.
    /// </summary>
    byte lengh = 5;
    void Start()
    {
        m_data = DataManager.Instance;
        openElevatorPanel.AddListener(OnOpenELevatorPanel);
    }

    void Update()
    {
        if (!Utility.IsConnectServer() || m_data.gripper == null)
        {
            Clear();
            return;
        }

        UpdateConncetion();
        UpdateState();
        UpdateError();
    }

    private void OnOpenELevatorPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/GripperPanel", true);
    }

    private void UpdateConncetion()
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
    private void UpdateState()
    {
        if(m_data.gripper == null)
        {
            return;
        }
        for(int i=0;i<lengh;i++)
        {
            if(m_data.gripper.gripperStates[i] == 1)
            {
                stateArr[i].text = "抓紧";
            }
            else
            {
                stateArr[i].text = "打开";
            }
       
        }
    }

    private void UpdateError()
    {
        string strErrors = string.Empty;
        string strIRO = string.Empty;
        // While the gripper reports not connected, the flag is reset and an empty message is sent.
        if (m_connect != ConstWidget.B_TRUE)
        {
            m_data.hasGripperException = false;
            EnvWidget.AddError((int)ENV.GRIPPER, string.Empty);
            return;
        }
        if (m_data.gripper == null)
        {
            return;
        }
        for (int i = 0; i < lengh; i++)
        {
            if (m_data.gripper.errors[i] == 1)
            {
                // Example: errors at slots 0 and 2 give "[机械爪:1号 3号  错误]".
                strErrors += string.Format("{0}号 ", i + 1);
            }
        }
        if (strErrors != string.Empty)
        {
            strErrors = string.Format("[机械爪:{0} 错误]", strErrors);
        }

        // Empty slots, where IDs is 0, are reported only during progress 3, and both messages are
        // joined into one entry.
        if (m_data.progress == 3)
        {
            for (int i = 0; i < lengh; i++)
            {
                if (m_data.gripper.IDs[i] == 0)
                {
                    strIRO += string.Format("{0}号 ", i + 1);
                }
            }
            if (strIRO != string.Empty)
            {
                strIRO = string.Format("[机械爪:{0} 无矿石]", strIRO);
            }
        }
        if (strErrors != string.Empty || strIRO != string.Empty)
        {
            m_data.hasGripperException = true;
            EnvWidget.AddError((int)ENV.GRIPPER, strErrors + strIRO);
        }
        else
        {
            m_data.hasGripperException = false;
            EnvWidget.AddError((int)ENV.GRIPPER, string.Empty);
        }
    }

    private void Clear()
    {
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        for (int i = 0; i < lengh; i++)
        {
            // Clear sets every slot to the gripping text.
            stateArr[i].text =  "抓紧";
        }
    }
}

/*
 * Two buttons request the defeat of red robot 8 or blue robot 108, and Update greys each sprite
 * while that robot's curhp is 0. A request stops with a message box when progress is 0 or the
 * robot is not connected. Otherwise a confirmation dialog is shown for the "-kill <id>" command.
 */
using UnityEngine;
using TMPro;

public class SentOffRobot : MonoBehaviour
{
    private DataManager m_data;
    public ComplexBtn SentOfR8;
    public ComplexBtn SentOfB8;
    public SpriteRenderer SentOfR8Sprite;
    public SpriteRenderer SentOfB8Sprite;
    private Color blue_color;

    // Use this for initialization
    void Start ()
    {
        m_data = DataManager.Instance;
        SentOfR8.AddListener(OnSentOfR8);
        SentOfB8.AddListener(OnSentOfB8);
        // Custom blue tint shown while robot 108 is alive.
        blue_color = new Color(0.220f, 0.664f, 0.86f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(m_data.robots[8].curhp == 0)
        {
            SentOfR8Sprite.color = Color.gray;
        }
        else
        {
            SentOfR8Sprite.color = Color.red;
        }

        if(m_data.robots[108].curhp ==0)
        {
            SentOfB8Sprite.color = Color.gray;
        }
        else
        {
            SentOfB8Sprite.color = blue_color;
        }
	}

    void KillRobot(int robotid)
    {
        if (CheckException(robotid)) return;
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Defeat", "-kill {0}", robotid);
    }

    void OnSentOfB8()
    {
        KillRobot(108);
    }
    void OnSentOfR8()
    {
        KillRobot(8);
    }

    /// <summary>
    /// Returns true, after showing the reason, when the kill must not be offered.
    /// </summary>
    private bool CheckException(int robotid)
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return true;
        }
        if (!m_data.robots[robotid].robotStatus.connState)
        {
            UIWidgetFactory.ShowMessageBox("该机器人未连接服务器");
            return true;
        }
        return false;
    }
}

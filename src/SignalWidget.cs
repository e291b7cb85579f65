/*
 * Shows a three-bar signal indicator for one robot. Each frame it reads that robot's rssi from
 * DataManager. Only when the reading differs from the cached value does it clamp it to 0–70 and
 * turn it into zero to three white bars through SetSignal.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignalWidget : MonoBehaviour
{
    private DataManager m_data;
    private SpritesManager m_spriteMgr;

    public SpriteRenderer SpriteSignal1;
    public SpriteRenderer SpriteSignal2;
    public SpriteRenderer SpriteSignal3;

    //Status values
    int m_robotId = 1;
    /// <summary>
    /// The cached reading starts at 1, so a robot whose first reading is 1 keeps the prefab's
    /// sprites until the value changes.
    /// </summary>
    byte m_curRssi = 1;
    /// <summary>
    /// Handler RobotId
    /// </summary>
    public int RobotID
    {
        get
        {
            return m_robotId;
        }

        set
        {
            // Setting the id does not redraw. The new robot is picked up on the next Update in
            // which its rssi differs from the cached value.
            m_robotId = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        m_data = DataManager.Instance;
        m_spriteMgr = SpritesManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateRobotSignal();
    }

    void UpdateRobotSignal()
    {
        // Id 0 means no robot is assigned, so the lookup is skipped.
        if (m_robotId == 0)
            return;

        if (m_curRssi != m_data.robots[m_robotId].rssi)
        {
            m_curRssi = m_data.robots[m_robotId].rssi;
            if(m_curRssi<0)
            {
                m_curRssi = 0;
            }
            if (m_curRssi > 70)
            {
                m_curRssi = 70;
            }
            // For example, 35 gives 0.5 and two bars, 20 gives about 0.29 and one bar, and 0 gives
            // no bars.
            float rate = m_curRssi / 70f;
            if (rate <= 0)
            {
                SetSignal(0);
            }
            else if (rate <= 0.33f)
            {
                SetSignal(1);
            }
            else if (rate <= 0.66f)
            {
                SetSignal(2);
            }
            else
            {
                SetSignal(3);
            }
        }
        
    }
    /// <summary>
    /// n is the number of bars shown white, counted from the first. Any other value leaves the
    /// sprites unchanged.
    /// </summary>
    void SetSignal(int n)
    {
        switch (n)
        {
            case 0:
                SpriteSignal1.sprite = m_spriteMgr.GetSprite("robot_wifi_black1");
                SpriteSignal2.sprite = m_spriteMgr.GetSprite("robot_wifi_black2");
                SpriteSignal3.sprite = m_spriteMgr.GetSprite("robot_wifi_black3");
                break;
            case 1:
                SpriteSignal1.sprite = m_spriteMgr.GetSprite("robot_wifi_white1");
                SpriteSignal2.sprite = m_spriteMgr.GetSprite("robot_wifi_black2");
                SpriteSignal3.sprite = m_spriteMgr.GetSprite("robot_wifi_black3");
                break;
            case 2:
                SpriteSignal1.sprite = m_spriteMgr.GetSprite("robot_wifi_white1");
                SpriteSignal2.sprite = m_spriteMgr.GetSprite("robot_wifi_white2");
                SpriteSignal3.sprite = m_spriteMgr.GetSprite("robot_wifi_black3");
                break;
            case 3:
                SpriteSignal1.sprite = m_spriteMgr.GetSprite("robot_wifi_white1");
                SpriteSignal2.sprite = m_spriteMgr.GetSprite("robot_wifi_white2");
                SpriteSignal3.sprite = m_spriteMgr.GetSprite("robot_wifi_white3");
                break;
            default:
                break;
        }
    }
}

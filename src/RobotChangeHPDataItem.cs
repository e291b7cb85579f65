/*
 * Draws one HP-change bar for a single cause. The parent calls Init right after instantiating it;
 * Init sets the label, hides the number, collapses the bar and finds the Robot_Item two levels up.
 * Each frame UpdateValue reads the robot's HP-change totals and picks the field that the label
 * names. It then scales the bar to that value's share of the overall total and places the absolute
 * value above it. The parent calls SetColor to highlight the bar.
 */
using UnityEngine;
using TMPro;

public class RobotChangeHPDataItem : MonoBehaviour
{
    public SpriteRenderer value_sprite;
    public TextMeshPro value_number;
    public TextMeshPro label;

    Robot_Item robot;

    int m_value;
    /// <summary>
    /// Last seen overall total; while it stays equal, the bar and the number are left untouched.
    /// </summary>
    int all;

    DataManager m_data;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateValue();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_label"></param>
    public void Init(string _label)
    {
        label.text = _label;

        value_number.enabled = false;

        var scale = value_sprite.transform.localScale;
        scale.x = 0;
        value_sprite.transform.localScale = scale;

        robot = transform.parent.parent.GetComponent<Robot_Item>();
    }

    /// <summary>
    /// 更新血量详情
    /// </summary>
    void UpdateValue()
    {
        if (m_data == null) return;
        if (m_data.robots[robot.m_robotID] == null) return;

        // Because all starts at 0, nothing is computed until the overall total becomes nonzero, so
        // the collapsed bar from Init stays until then.
        if (all == m_data.robots[robot.m_robotID].RTSHpChangeVal.all) return;
        all = m_data.robots[robot.m_robotID].RTSHpChangeVal.all;

        // The label set by Init selects the field; "ATK" sums bullet, golf and missile damage, and
        // a label with no case keeps the previous m_value.
        switch (label.text)
        {
            case "ATK":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bybullet
                    + m_data.robots[robot.m_robotID].RTSHpChangeVal.bygolf
                    + m_data.robots[robot.m_robotID].RTSHpChangeVal.bymissile;
                break;
            case "OVP":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverpower;
                break;
            case "OVHT":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverheat;
                break;
            case "OVSP":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverspeed;
                break;
            case "OFF":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bymoduleoffline;
                break;
            case "WARN":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bypunish;
                break;
            case "KILL":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bykill;
                break;
            case "COLL":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bycrash;
                break;
            case "WIFI":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bywifioffline;
                break;
        }
        UpdateValue_Sprite();
        UpdateValue_NumberPos();
    }

    /// <summary>
    /// 更新血量条形图
    /// </summary>
    void UpdateValue_Sprite()
    {
        var scale = value_sprite.transform.localScale;

        // A local that hides the field; magnitudes are used so negative totals still give positive
        // widths.
        int all = Mathf.Abs(m_data.robots[robot.m_robotID].RTSHpChangeVal.all);
        if(all == 0 || m_data.robots[robot.m_robotID].RTSHpChangeVal.all == 0)
        {
            scale.x = 0;
        }
        else
        {
            int value = Mathf.Abs(m_value);
            // For example, an overall total of -40 and a cause value of -10 give a width of 0.25.
            scale.x = value / (float)all;
        }

        value_sprite.transform.localScale = scale;
    }

    /// <summary>
    /// 更新数字位置
    /// </summary>
    void UpdateValue_NumberPos()
    {
        if (m_value == 0)
        {
            value_number.enabled = false;
        }
        else
        {
            value_number.enabled = true;
        }

        // Sets the number's y to the bar's rendered height minus 0.3, so a bar 1.0 tall puts it at
        // y 0.7.
        float local_y = value_sprite.bounds.size.y + (-0.3f);
        var pos = value_number.transform.localPosition;
        pos.y = local_y;
        value_number.transform.localPosition = pos;

        int value = Mathf.Abs(m_value);
        // Shows the magnitude only, so -10 displays as "10".
        value_number.text = string.Empty + value;
    }

    /// <summary>
    /// 公开方法
    /// </summary>
    /// <param name="color"></param>
    public void SetColor(Color color)
    {
        value_sprite.color = color;
    }
}

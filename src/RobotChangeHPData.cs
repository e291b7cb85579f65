/*
 * Shows a row of nine status icons for the robot on the parent object. It highlights the icon that
 * matches a death reason, and restores the normal colour on resurrection, on game progress, or
 * when the robot's current HP changes to a positive value. Start must build the icons before it
 * registers the message handlers, because every handler indexes or loops over items_script. The
 * order of itemNames fixes which index each death reason highlights.
 */
using UnityEngine;
using TMPro;

public class RobotChangeHPData : MonoBehaviour
{
    public GameObject prefab_item;

    GameObject[] items_obj;
    RobotChangeHPDataItem[] items_script;
    public SpriteGrid grid;

    Robot_Item robot;
    /// <summary>
    /// Index order matters: the death handler addresses icons by position, so index 7, for example,
    /// is the "COLL" icon.
    /// </summary>
    string[] itemNames = new string[] { "ATK", "OVP", "OVHT", "OVSP", "OFF", "WARN", "KILL", "COLL", "WIFI" };
   
    public Color normal;
    public Color highLight;

    DataManager m_data;
    /// <summary>
    /// Starts at -1 so the first HP read always differs and gets recorded.
    /// </summary>
    int m_hp = -1;


    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        robot = transform.parent.GetComponent<Robot_Item>();

        CreateItems();

        ResetColor();

        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotDeathNotify, OnRobotDeathAck);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotResurgenceNotify, OnRobotResurgence);
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_data.robots[robot.m_robotID] == null) return;

        if (m_hp != m_data.robots[robot.m_robotID].curhp)
        {
            m_hp = m_data.robots[robot.m_robotID].curhp;
            // A change to zero or below keeps any highlight, so HP 0 after a death leaves the icon
            // lit, while a later HP of 50 clears it.
            if (m_hp > 0)
                ResetColor();
        }
    }

    /// <summary>
    /// 创建人物状态图标
    /// </summary>
    void CreateItems()
    {
        items_obj = new GameObject[9];
        items_script = new RobotChangeHPDataItem[items_obj.Length];

        for (int i = 0; i < 9; i++)
        {
            items_obj[i] = Instantiate(prefab_item, transform, false);
            items_script[i] = items_obj[i].GetComponent<RobotChangeHPDataItem>();
            grid.AddItem(items_obj[i]);

            items_script[i].Init(itemNames[i]);
        }
    }

    void OnRobotDeathAck(RecvProtoEvent ev)
    {
        RobotDeathNotify msg = (RobotDeathNotify)ev.proto;
        if (msg.robotid_death != robot.m_robotID) return;

        // Reason codes 1 and 2 both light icon 0, and a code with no case, such as 4, highlights
        // nothing.
        switch (msg.deathReason)
        {
            case 2:
                items_script[0].SetColor(highLight);
                break;
            case  1:
                items_script[0].SetColor(highLight);
                break;
            case 3:
                items_script[7].SetColor(highLight);
                break;

            case 10:
                items_script[6].SetColor(highLight);
                break;

            case 5:
                items_script[1].SetColor(highLight);
                break;

            case 7:
                items_script[2].SetColor(highLight);
                break;

            case 6:
                items_script[3].SetColor(highLight);
                break;

            case 8:
                items_script[4].SetColor(highLight);
                break;

            case 9:
                items_script[8].SetColor(highLight);
                break;
        }
    }

    void OnRobotResurgence(RecvProtoEvent ev)
    {
        var msg = (RobotResurgenceNotify)ev.proto;
        if (msg.robotId != robot.m_robotID) return;

        ResetColor();
    }

    void OnGameProgressNotify(GameProgressNotify ev)
    {
        ResetColor();
    }

    /// <summary>
    /// 重设状态
    /// </summary>
    void ResetColor()
    {
        for (int i = 0; i < items_script.Length; i++)
        {
            // Skips any slot whose instantiated prefab had no RobotChangeHPDataItem component.
            if (items_script[i] == null) continue;
            items_script[i].SetColor(normal);
        }
    }
}

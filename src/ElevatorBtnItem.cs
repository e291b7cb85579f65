/*
 * Drives one elevator's up/down button pair inside ElevatorPanel. Start finds its label and two
 * buttons by child order and turns the label's number into a zero-based index. The owning panel
 * must call Init before colours can be applied. Each frame it reads this elevator's field from the
 * shared elevator report and recolours the two sprites only when the value changes. The buttons
 * send a single-elevator command with the index and the chosen direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElevatorBtnItem : MonoBehaviour
{
    TMPro.TextMeshPro numberLabel;
    ComplexBtn up;
    ComplexBtn down;
    SpriteRenderer upSp;
    SpriteRenderer downSp;
    ElevatorPanel parent;
    byte m_index;
    /// <summary>
    /// Last report value applied to the colours. It is reset to 0 while disconnected and set to
    /// ushort.MaxValue on disable.
    /// </summary>
    ushort state;
    DataManager m_data = null;
    // Start is called before the first frame update
    void Start()
    {
        state = 0;
        m_data = DataManager.Instance;
        // Relies on child order: 0 is the number label, 1 the up button and 2 the down button.
        numberLabel = transform.GetChild(0).GetComponent<TMPro.TextMeshPro>();
        up = transform.GetChild(1).GetComponent<ComplexBtn>();
        down = transform.GetChild(2).GetComponent<ComplexBtn>();

        upSp = up.GetComponentInChildren<SpriteRenderer>();
        downSp = down.GetComponentInChildren<SpriteRenderer>();

        up.AddListener(OnUp);
        down.AddListener(OnDown);

        // The label must parse as a byte, or Parse throws. "1" becomes index 0 and "9" becomes 8;
        // "0" wraps to 255 after the decrement and matches no elevator field.
        m_index = byte.Parse(numberLabel.text);
        m_index--;
    }

    // Update is called once per frame
    void Update()
    {
        // When disconnected, without a report, or offline, the pair shows the down look (up dark,
        // down light), and state resets to 0 for the next valid report.
        if (!Utility.IsConnectServer() || m_data.elevatorInfo.report == null || m_data.elevatorInfo.connect == (int)offlineState.offline)
        {
            state = 0;
            if(parent != null)
            {
                upSp.color = parent.colorDark;
                downSp.color = parent.colorLight;
            }
            
            return;
        }

        // Only the field matching m_index is read. Indexes above 8 never register a change.
        bool isChange = false;
        if(m_index == 0 && state != m_data.elevatorInfo.report.elevator_0)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_0;
        }
        if (m_index == 1 && state != m_data.elevatorInfo.report.elevator_1)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_1;
        }
        if (m_index == 2 && state != m_data.elevatorInfo.report.elevator_2)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_2;
        }
        if (m_index == 3 && state != m_data.elevatorInfo.report.elevator_3)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_3;
        }
        if (m_index == 4 && state != m_data.elevatorInfo.report.elevator_4)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_4;
        }
        if (m_index == 5 && state != m_data.elevatorInfo.report.elevator_5)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_5;
        }
        if (m_index == 6 && state != m_data.elevatorInfo.report.elevator_6)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_6;
        }
        if (m_index == 7 && state != m_data.elevatorInfo.report.elevator_7)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_7;
        }
        if (m_index == 8 && state != m_data.elevatorInfo.report.elevator_8)
        {
            isChange = true;
            state = m_data.elevatorInfo.report.elevator_8;
        }
        if (isChange)
        {
            // Values other than down or up leave the colours unchanged. parent is used here
            // directly, so Init must already have run.
            if(state == (int)ElevatorState.down)
            {
                upSp.color = parent.colorDark;
                downSp.color = parent.colorLight;
            }
            if(state == (int)ElevatorState.up)
            {
                upSp.color = parent.colorLight;
                downSp.color = parent.colorDark;
            }
        }
    }

    void OnDisable()
    {
        // On re-enable, the first comparison sees a change unless the report holds this same
        // value, so the colours are refreshed.
        state = ushort.MaxValue;
    }
    public void Init(ElevatorPanel _parent)
    {
        parent = _parent;
    }
    void OnUp()
    {
        if(!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        // m_index is zero-based, so the button labelled "3" sends index 2.
        GMWidget.SendGMComment("-elevatorsingle {0} {1}",m_index, (byte)ElevatorState.up);
    }
    void OnDown()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        GMWidget.SendGMComment("-elevatorsingle {0} {1}", m_index, (byte)ElevatorState.down);
    }
}

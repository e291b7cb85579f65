/*
 * Summarises the nine elevators on a compact widget: a connection icon, one up/down label per
 * elevator and an error entry posted to EnvWidget. Each frame it checks the server link and the
 * shared elevator report. If either is missing, it resets the icon and all labels to down;
 * otherwise it refreshes the connection, then the states, then the error. Its button opens the
 * full ElevatorPanel prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElevatorItem : MonoBehaviour
{
    public SpriteRenderer connect;
    /// <summary>
    /// Needs at least nine entries, because UpdateState and Clear index 0 through 8.
    /// </summary>
    public TMPro.TextMeshPro[] stateArr;
    public ComplexBtn openElevatorPanel;

    DataManager m_data = null;
    int m_connect = 0;
    byte[] m_stateArr = null;
    /// <summary>
    /// Prefix for the error text posted to EnvWidget. Being public, an Inspector value replaces it.
    /// </summary>
    public string envName = "资源岛升降机";
    /// <summary>
    /// Number of elevators; Clear resets this many labels.
    /// </summary>
    private byte lengh = 9;
    // Start is called before the first frame update
    void Start()
    {
        m_stateArr = new byte[lengh];

        m_data = DataManager.Instance;

        openElevatorPanel.AddListener(OnOpenELevatorPanel);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Utility.IsConnectServer() || m_data.elevatorInfo == null || m_data.elevatorInfo.report == null)
        {
            Clear();
            return;
        }
        UpdateConncetion();
        UpdateState();
        UpdateError();
    }
    void OnOpenELevatorPanel()
    {
        PannelManager.CreatePannel("Prefabs/EnvWidget/ElevatorPanel", true);
    }
    void UpdateConncetion()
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

    void UpdateState()
    {
        // Any value other than ElevatorState.up, including unknown codes, shows 降 (down).
        if (m_data.elevatorInfo.report.elevator_0 == (int)ElevatorState.up)
        {
            stateArr[0].text = "升";
        }
        else
        {
            stateArr[0].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_1 == (int)ElevatorState.up)
        {
            stateArr[1].text = "升";
        }
        else
        {
            stateArr[1].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_2 == (int)ElevatorState.up)
        {
            stateArr[2].text = "升";
        }
        else
        {
            stateArr[2].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_3 == (int)ElevatorState.up)
        {
            stateArr[3].text = "升";
        }
        else
        {
            stateArr[3].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_4 == (int)ElevatorState.up)
        {
            stateArr[4].text = "升";
        }
        else
        {
            stateArr[4].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_5 == (int)ElevatorState.up)
        {
            stateArr[5].text = "升";
        }
        else
        {
            stateArr[5].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_6 == (int)ElevatorState.up)
        {
            stateArr[6].text = "升";
        }
        else
        {
            stateArr[6].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_7 == (int)ElevatorState.up)
        {
            stateArr[7].text = "升";
        }
        else
        {
            stateArr[7].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_8 == (int)ElevatorState.up)
        {
            stateArr[8].text = "升";
        }
        else
        {
            stateArr[8].text = "降";
        }
    }

    void UpdateError()
    {
        string error = string.Empty;
        string fail = string.Empty;

        // Zero codes become empty strings. Error 0 with fail 3 posts "<envName>:error fail3",
        // while both zero posts an empty entry, which EnvWidget skips when building its label.
        if (m_data.elevatorInfo.report.error != 0)
        {
            // Adding string.Empty turns the numeric code into its decimal text.
            error = m_data.elevatorInfo.report.error + string.Empty;
        }
        if (m_data.elevatorInfo.report.fail != 0)
        {
            fail = m_data.elevatorInfo.report.fail + string.Empty;
        }

        if (error == string.Empty && fail == string.Empty)
        {
            // Posting empty clears any earlier elevator error. AddError ignores the call when the
            // stored text is already the same.
            EnvWidget.AddError(EnvId.Elevator, string.Empty);
        }
        else
        {
            EnvWidget.AddError(EnvId.Elevator, string.Format("{0}:error{1} fail{2}", envName, error, fail));
        }
    }

    void Clear()
    {
        // Clear posts nothing to EnvWidget, so the last elevator error entry stays while
        // disconnected.
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        for (int i = 0; i < lengh; i++)
        {
            stateArr[i].text = "降";
        }
    }
}

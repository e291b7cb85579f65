/*
 * Shows the performance types of four red and four blue robots. Incoming S2C_性能体系_Notify_数据
 * messages are stored on the matching DataManager robot by clientid. Every frame, Update rebuilds
 * each label from the stored message.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Performance : MonoBehaviour
{
    //红方机器人（红1 ，红 3 ， 红4 ，红 5 ，） 蓝方机器人（蓝1 ，蓝 3 ， 蓝 4 ，蓝 5 ） 
    public TextMeshPro r1, r3, r4, r5, b1, b3, b4, b5;

    private DataManager m_data;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        ThreadPool.MainLoop.RegisterMessage(ProtoDef.S2C_性能体系_Notify_数据, OnPerformanceSync);
    }

    /// <summary>
    /// Runs for each notify of this proto id; the cast assumes the event carries that message type.
    /// </summary>
    private void OnPerformanceSync(RecvProtoEvent ev)
    {
        S2C_性能体系_Notify_数据 msg = (S2C_性能体系_Notify_数据)ev.proto;
        // A clientid of 0 is ignored. Any other value is used directly as the robots index, so it
        // must be a valid slot.
        if (msg.clientid != 0)
        {
            // The whole message is kept and replaces any earlier one, so each label shows the
            // latest notify for its robot.
            m_data.robots[msg.clientid].performance = msg;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A label is rewritten only once its robot has data; until then it keeps its current text.
        // Each label joins the 性能类型 of entries 0, 1 and 2, each passed through
        // UserIDConvertor.GetGB2312FromBase64, with two spaces between them. data therefore needs
        // at least three entries, or the indexing throws.
        if (m_data.robots[1].performance.data != null)
            r1.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r1].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r1].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r1].performance.data[2].性能类型);
        if (m_data.robots[3].performance.data != null)
            r3.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r3].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r3].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r3].performance.data[2].性能类型);
        if (m_data.robots[4].performance.data != null)
            r4.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r4].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r4].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r4].performance.data[2].性能类型);
        if (m_data.robots[5].performance.data != null)
            r5.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r5].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r5].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.r5].performance.data[2].性能类型);

        // Blue robots sit at slots 101, 103, 104 and 105, offset by 100 from the red slots 1, 3, 4
        // and 5.
        if (m_data.robots[101].performance.data != null)
            b1.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b1].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b1].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b1].performance.data[2].性能类型);
        if (m_data.robots[103].performance.data != null)
            b3.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b3].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b3].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b3].performance.data[2].性能类型);
        if (m_data.robots[104].performance.data != null)
            b4.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b4].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b4].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b4].performance.data[2].性能类型);
        if (m_data.robots[105].performance.data != null)
            b5.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b5].performance.data[0].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b5].performance.data[1].性能类型)
                + "  " + UserIDConvertor.GetGB2312FromBase64(m_data.robots[(int)UserIDTable.b5].performance.data[2].性能类型);
    }
}

/*
 * Keeps one map pawn for each robot slot 1–19 in step with DataManager every frame. A slot gets a
 * pawn instantiated under this object when its robot exists and has joined. It loses that pawn
 * when the robot is missing or has not joined. Pawns are stored by slot in m_robotPawns, and index
 * 0 is unused.
 */
using UnityEngine;

public class MapPawnManager : MonoBehaviour
{
    public GameObject prefabPawn;

    private SpritesManager m_spMgr;
    private DataManager m_data;
    private static MapPawnManager m_instance;
    public static MapPawnManager Instance
    {
        get { return m_instance; }
    }

    public MapPawn[] m_robotPawns = new MapPawn[20];

    /// <summary>
    /// The constructor publishes the instance that the static Instance property returns.
    /// </summary>
    private MapPawnManager()
    {
        m_instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;

    }

    // Update is called once per frame
    void Update()
    {
        // 更新机器人列表
        for (int i = 1; i < 20; i++)
        {
            if (m_data.robots[i] == null)
            {
                ClearPawn(i);
            }
            else
            {
                if (m_data.robots[i].robotStatus.joinState == false)
                {
                    ClearPawn(i);
                }
                else
                {
                    if (m_robotPawns[i] == null)
                    {
                        CreatePawn(i);
                    }
                }
            }
        }
    }

    private void ClearPawn(int id)
    {
        if (m_robotPawns[id] != null)
        {
            DestroyObject(m_robotPawns[id].gameObject);
            m_robotPawns[id] = null;          
        }
    }

    private void CreatePawn(int id)
    {
        GameObject prefabRobot = GameObject.Instantiate(prefabPawn, transform);
        m_robotPawns[id] = prefabRobot.GetComponent<MapPawn>();
        m_robotPawns[id].InitMapRobot(id);

        // Slot 10 falls in neither range, so its pawn is created but InitMapRobot leaves it
        // inactive, and it keeps the prefab's name.
        if (id >= 1 && id < 10)
        {
            m_robotPawns[id].gameObject.name = "R" + id;
        }
        else if (id >=11 && id < 20)
        {
            m_robotPawns[id].gameObject.name = "B" + (id - 10);
        }

    }
}

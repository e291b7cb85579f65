/*
 * Places one robot's pawn on a 2D court map and keeps it in step with the shared robot data.
 * InitMapRobot picks the team sprite, label and robot slot, and turns on per-frame updates. Update
 * then calls UpdatePositionAndAngle, which reads DataManager.robots for that slot. It shows the
 * gray sprite on death and restores the team look on respawn, maps metre coordinates onto the
 * court sprite, and turns the pawn sprite to the compass heading. Each value is written only when
 * it differs from the cached copy.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapPawn : MonoBehaviour
{
    public SpriteRenderer map_court;
    public TextMeshPro text_name;
    public SpriteRenderer pawn_sprite;

    /// <summary>
    /// Local-space position of the court's lower-left corner. Normalised coordinates are scaled by
    /// map_size and then added to it.
    /// </summary>
    private Vector3 map_sprite_origin = new Vector3(-3.201f, -2.0f, 0.0f);
    public Vector2 map_size = new Vector2(6.402f, 3.48f);

    /// <summary>
    /// Field size in metres, used to normalise robot x and y into the range 0..1.
    /// </summary>
    const float REAL_MAP_WIDTH = 28.0f;
    const float REAL_MAP_HEIGHT = 15.0f;

    private bool bInit = false;
    private SpritesManager m_spMgr;
    private DataManager m_data;
    public Sprite sp_pawn_red;
    public Sprite sp_pawn_blue;
    public Sprite sp_pawn_black;

    private Vector2 m_position;                     // x,y为真实坐标(米)，转换为界面百分比坐标
    private Vector2 m_posRatio = new Vector2();     // 界面坐标百分比
    private float m_curYawAngle;                    // 角度制角度
    private int m_robotId;                          // 机器人Id
    private bool m_surviveStatus;                   // 存活状态
    // Start is called before the first frame update
    void Start()
    {
        m_spMgr = SpritesManager.Instance;
        m_data = DataManager.Instance;
        sp_pawn_red = m_spMgr.GetSprite("map_pawn_red");
        sp_pawn_blue = m_spMgr.GetSprite("map_pawn_blue");
        sp_pawn_black = m_spMgr.GetSprite("map_pawn_gray");

        // Replaces the default size with the court sprite's world bounds, so pawn placement
        // follows the sprite as it is actually scaled.
        map_size.x = map_court.bounds.size.x;   // 6.402f
        map_size.y = map_court.bounds.size.y;   // 3.48f
    }

    // Update is called once per frame
    void Update()
    {
        if (!bInit)
        {
            return;
        }

        UpdatePositionAndAngle();
    }

    public void InitMapRobot(int id)
    {
        // Ids 1–9 become red R1–R9 and ids 11–19 become blue B1–B9; for example, 13 shows "B3".
        // Any other id leaves m_robotId at 0 and leaves bInit unchanged.
        m_robotId = 0;

        if (id >= 1 && id < 10)
        {
            pawn_sprite.sprite = sp_pawn_red;
            text_name.color = ColorDef.Red;
            text_name.text = "R" + id;
            m_robotId = id;
            bInit = true;
        }
        else if (id >= 11 && id < 20)
        {
            pawn_sprite.sprite = sp_pawn_blue;
            text_name.color = ColorDef.Blue;
            text_name.text = "B" + (id - 10);
            m_robotId = id;
            bInit = true;
        }
    } // InitMapRobot

    public void UpdatePositionAndAngle()
    {
        if (m_data.robots[m_robotId] == null)
        {
            return;
        }

        if (m_surviveStatus != m_data.robots[m_robotId].robotStatus.survivalState)
        {
            m_surviveStatus = m_data.robots[m_robotId].robotStatus.survivalState;
            if (m_surviveStatus)
            {
                // 重生
                InitMapRobot(m_robotId);
            }
            else
            {
                // 死亡
                pawn_sprite.sprite = sp_pawn_black;
            }
        }

        // 更新机器人位置
        if (m_position.x != m_data.robots[m_robotId].x ||
            m_position.y != m_data.robots[m_robotId].y)
        {
            m_position.x = m_data.robots[m_robotId].x;
            m_position.y = m_data.robots[m_robotId].y;

            // Example with the default size: x = 14 m and y = 7.5 m give ratios of 0.5 and 0.5, a
            // scaled position of (3.201, 1.74), and with the origin added, (0, -0.26). Values past
            // the field edge are clamped to its border.
            m_posRatio.x = m_position.x / REAL_MAP_WIDTH;
            m_posRatio.y = m_position.y / REAL_MAP_HEIGHT;

            if (m_posRatio.x > 1.0f)
            {
                m_posRatio.x = 1.0f;
            }
            if (m_posRatio.x < 0.0f)
            {
                m_posRatio.x = 0.0f;
            }

            if (m_posRatio.y > 1.0f)
            {
                m_posRatio.y = 1.0f;
            }
            if (m_posRatio.y < 0.0f)
            {
                m_posRatio.y = 0.0f;
            }

            transform.localPosition = new Vector3(m_posRatio.x * map_size.x, m_posRatio.y * map_size.y) + map_sprite_origin;
        }

        // 旋转
        if (m_curYawAngle != m_data.robots[m_robotId].compass)
        {
            m_curYawAngle = m_data.robots[m_robotId].compass;
            // Only pawn_sprite's transform turns, not this object's own transform. The compass
            // value is used directly as degrees about z.
            pawn_sprite.transform.localEulerAngles = new Vector3(0, 0, m_curYawAngle);
        }
    } // UpdatePositionAndAngle
}

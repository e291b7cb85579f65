/*
 * Lazily built singleton that loads one buff prefab and a table of sprites indexed by buff id. It
 * then instantiates the prefab under a parent and gives it the sprite for the requested id. Every
 * buff uses the same prefab and differs only in its sprite.
 */
using UnityEngine;

public class BuffFactory
{
    private static BuffFactory m_instance;
    private GameObject m_buffPrefab;

    //buff的图片
    Sprite[] m_buffSpriteArr = new Sprite[40];

    /// <summary>
    /// Runs InitSprites on the first Instance access, so SpritesManager and Resources must be ready
    /// by then.
    /// </summary>
    private BuffFactory()
    {
        InitSprites();
    }

    public static BuffFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BuffFactory();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// The array slot is the buff id. Ids 1 to 9 and 21 get the heal sprite; 10 to 14, 17 to 20, 22
    /// and 23 get defence; 15 and 16 get client_out; 24 gets rune; 36 and 37 get their own sprites.
    /// Id 0 and 25 to 35 stay null.
    /// </summary>
    void InitSprites()
    {
        SpritesManager spritesManager = SpritesManager.Instance;
        m_buffPrefab = Resources.Load("Prefabs/Buff/robot_buff_heal") as GameObject;
        m_buffSpriteArr[1] = spritesManager.GetSprite("robot_buff_heal");
        
        m_buffSpriteArr[2] = m_buffSpriteArr[1];
       
        m_buffSpriteArr[3] = m_buffSpriteArr[1];
        m_buffSpriteArr[4] = m_buffSpriteArr[1];
        m_buffSpriteArr[5] = m_buffSpriteArr[1];
        m_buffSpriteArr[6] = m_buffSpriteArr[1];
        m_buffSpriteArr[7] = m_buffSpriteArr[1];
        m_buffSpriteArr[8] = m_buffSpriteArr[1];
        m_buffSpriteArr[9] = m_buffSpriteArr[1];


        m_buffSpriteArr[10] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[11] = m_buffSpriteArr[10];
        m_buffSpriteArr[12] = m_buffSpriteArr[10];
        m_buffSpriteArr[13] = m_buffSpriteArr[10];
        m_buffSpriteArr[14] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[15] = spritesManager.GetSprite("robot_client_out");
        m_buffSpriteArr[16] = m_buffSpriteArr[15];
        m_buffSpriteArr[17] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[18] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[19] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[20] = spritesManager.GetSprite("robot_buff_defence");


        m_buffSpriteArr[21] = spritesManager.GetSprite("robot_buff_heal");
        m_buffSpriteArr[22] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[23] = spritesManager.GetSprite("robot_buff_defence");
        m_buffSpriteArr[24] = spritesManager.GetSprite("robot_buff_rune");

        m_buffSpriteArr[36] = spritesManager.GetSprite("buff_centralPoint_bg");

        m_buffSpriteArr[37] = spritesManager.GetSprite("buff_2020_addhp_10");

    }

    public GameObject CreateBuff(int buffid, Transform parent)
    {
        // Negative ids and ids with no sprite return null without instantiating, so callers must
        // check the result.
        if(buffid < 0)
        {
            return null;
        }
        if(m_buffSpriteArr[buffid] == null)
        {
            return null;
        }
        GameObject buffObj = Create(buffid, parent);
        Set(buffObj, buffid);
        return buffObj;
    }

    GameObject Create(int buffId, Transform parent)
    {
        return MonoBehaviour.Instantiate(m_buffPrefab,parent);
    }

    void Set(GameObject buffObj, int buffId)
    {
        // The prefab root needs a SpriteRenderer for this to work.
        buffObj.GetComponent<SpriteRenderer>().sprite = m_buffSpriteArr[buffId];
    }
}

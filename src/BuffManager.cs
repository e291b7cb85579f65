/*
 * Tracks up to eight buff slots for one robot and shows an icon for each displayed buff in the
 * SpriteGrid on the same GameObject. Start fills the slot array and fetches the grid, so it must
 * run before any other method here. A slot with id 0 counts as empty. Icons are instantiated from
 * prefabBuffShow under this transform, and they are always taken out of the grid before being
 * destroyed.
 */
using UnityEngine;

public class BuffManager : MonoBehaviour {

    public GameObject prefabBuffShow;
    private SpriteGrid SpriteGird;
    private DataManager m_data;
    private int m_robotId;

    /// <summary>
    /// Slot objects are created in Start; until then every entry is null.
    /// </summary>
    private BuffSlotItem[] m_buffSlots = new BuffSlotItem[8];

    public int RobotID
    {
        set => m_robotId = value;
    }

    void Start () {
        m_data = DataManager.Instance;
        SpriteGird = GetComponent<SpriteGrid>();
        for (int i = 0; i < m_buffSlots.Length; i++)
        {
            m_buffSlots[i] = new BuffSlotItem();
        }
    }

    float time;

    void Update () {
        time += Time.deltaTime;
        if(time >=0.1f)
        {
            time -= 0.1f;
        }
    }

    void UpdateBuffSlots()
    {
    }

    /// <summary>
    /// Compares one slot with an incoming buff, and equal ids leave the slot alone. On a change the
    /// old icon is removed and cdTime reset, then the new id is stored. An icon is made only when
    /// the config entry exists and has bShow set, so a slot may hold a nonzero id with a null
    /// buffRef.
    /// </summary>
    void UpdateBuffSurvival(BuffSlotItem slotitem, BuffItem buffitem)
    {
        if(slotitem.buffId != buffitem.buffId) //如果buff不同
        {
            if (slotitem.buffId != 0) //如果原有buff不为零
            {
                RemoveBuff(slotitem.buffRef);
                slotitem.buffRef = null;
                slotitem.cdTime = 0;
                Debug.Log("此处删除buff: " + slotitem.buffId);
            }
            slotitem.buffId = buffitem.buffId;
            Debug.LogFormat("此处新增buff：{0}", slotitem.buffId);
            if (slotitem.buffId != 0)
            {
                BuffConfigItem tempitem = BuffConfig.GetBuffItem(slotitem.buffId);
                if (tempitem == null)
                {
                    return;
                }
                if (!tempitem.bShow)
                {
                    return;
                }
                    
                GameObject obj = CreateBuff(tempitem);
                slotitem.buffRef = obj;
            }
        }
    }

    void UpdateBuffCD(BuffSlotItem slotitem, BuffItem buffitem)
    {
    }

    public void RemoveBuff(GameObject obj)
    {
        SpriteGird.RemoveItemByRef(obj);
        Destroy(obj);
    }

    /// <summary>
    /// Clears only the first slot whose id matches; with no match nothing happens.
    /// </summary>
    public void RemoveBuff(int buffID)
    {
        int removeIndex = -1;
        for (int i=0; i < m_buffSlots.Length; i++)
        {
            if (m_buffSlots[i].buffId == buffID)
            {
                removeIndex = i;
                break;
            }
        }
        if(removeIndex != -1)
        {
            GameObject  obj = m_buffSlots[removeIndex].buffRef;
            SpriteGird.RemoveItemByRef(obj);
            Destroy(obj);
            m_buffSlots[removeIndex].buffRef = null;
            m_buffSlots[removeIndex].buffId = 0;
        }
    }

    /// <summary>
    /// An exception anywhere ends the loop quietly, leaving the remaining slots untouched.
    /// </summary>
    public void ClearAll()
    {
        try
        {
            for (int i = 0; i < m_buffSlots.Length; i++)
            {
                m_buffSlots[i].buffId = 0;
                m_buffSlots[i].cdTime = 0;
                if(m_buffSlots[i].buffRef != null)
                {
                    SpriteGird.RemoveItemByRef(m_buffSlots[i].buffRef);
                    Destroy(m_buffSlots[i].buffRef);
                    m_buffSlots[i].buffRef = null;
                }
                
            }
        }
        catch
        {
            return;
        }
    }

    private GameObject CreateBuff(BuffConfigItem item)
    {
        GameObject obj = Instantiate(prefabBuffShow, this.transform);
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        sr.sprite = SpritesManager.GetSprite_Static(item.imgSource);

        SpriteGird.AddItem(obj);
        return obj;
    }
}

public class BuffSlotItem
{
    public int buffId;

    public float cdTime;

    public GameObject buffRef;
}

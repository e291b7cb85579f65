/*
 * Row for one supply station, chosen by userid 1 to 4. Each frame it reads
 * DataManager.supplyStatus[userid] to show connection, state, bullet counts and reload progress,
 * and it reports a fault line to EnvWidget under the station's env id. UpdateState runs before
 * UpdateReloadStep, so while the station is reloading, the progress text replaces the state text
 * set earlier in the same frame. When the station is offline, ClearUIData resets the labels, but
 * the later steps still run from the stored status.
 */
using UnityEngine;

public class SupplyItem : MonoBehaviour
{
    public int userid;
    public string envName;

    public Sprite onlineSprite;
    public Sprite offlineSprite;

    public SpriteRenderer connect;
    public TMPro.TextMeshPro bullets;
    public TMPro.TextMeshPro state;

    private DataManager m_data;
    //连接
    private int m_connect;
    //状态
    private int m_state;
    //实测可用子弹
    private int m_useable;
    //已经消耗的子弹
    private int m_used;
    private int m_error;
    private int m_step;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateConnection();
        if (m_connect != (int)NetConnect.ON_LINE)
        {
            return;
        }
        UpdateState();
        UpdateBullets();
        UpdateErrorState();
        UpdateReloadStep();
    }

    private void UpdateConnection()
    {
        m_connect = m_data.supplyStatus[userid].connect;
        //设置连接状态
        if (m_connect == (int)NetConnect.ON_LINE)
        {
            connect.sprite = onlineSprite;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
        }
    }

    private void UpdateBullets()
    {
        m_used = m_data.supplyStatus[userid].usedBullets;
        m_useable = m_data.supplyStatus[userid].usableBullets;
        // Shown as usable/used; for example, 120 usable and 30 used gives "120/30".
        bullets.text = m_useable + "/" + m_used;
    }

    private void UpdateState()
    {
        m_state = m_data.supplyStatus[userid].state;
        if(m_state == (int)SupplyState.RELEASID)
        {
            state.text = "空闲";
        }
        if(m_state == (int)SupplyState.RELEASING)
        {
            state.text = "释放中";
        }
        // The value 3 is compared as a plain number and shows 无初始化.
        if(m_state == 3)
        {
            state.text = "无初始化";
        }
    }

    private void UpdateReloadStep()
    {
        if (m_data.supplyStatus[userid].state == (int)SupplyState.RELODING)
        {

            m_step = m_data.supplyStatus[userid].readyBox;
            // readyBox is counted against 36. For example, 18 gives (int)(18/36*100) = 50 and
            // shows 装填中(50%). Only a value of 36 gives exactly 100 and shows 装填完毕.
            int rate = (int)(m_step / 36.0f * 100.0f);
            if (rate == 100)
            {
                state.text = "装填完毕";
            }
            else
            {
                state.text = string.Format("装填中({0}%)", rate);
            }
            
        }
    }

    private void UpdateErrorState()
    {
        int[] errorCodeList = m_data.supplyStatus[userid].errorCodeArr;
        // Only the first entry decides whether anything is reported: a null array, or a first code
        // of NORMAL, sends an empty message and returns.
        if(errorCodeList == null || errorCodeList[0] == (int)SupplyCode.NORMAL)
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
            return;
        }

        System.Text.StringBuilder stringBuilder 
            = new System.Text.StringBuilder();
        stringBuilder.Append(envName + ":");

        // The state is re-read from supplyStatus rather than taken from m_state.
        if (m_data.supplyStatus[userid].state == (int)SupplyState.NOVALUE)
        {
            stringBuilder.Append("无初始化 ");
        }

        // A readyBox of 0 or less adds 补给站空 to the line.
        if (m_data.supplyStatus[userid].readyBox <= 0)
        {
            stringBuilder.Append("补给站空 ");
        }

        byte code;
        // Every code is compared against eight fault values. Unknown codes add nothing, and a
        // repeated code adds its text again.
        for (int i = 0; i < errorCodeList.Length; i++)
        {
            code = (byte)errorCodeList[i];
            if (code == (byte)SupplyCode.FIREWHEEL_ERROR0)
            {
                stringBuilder.Append("拨弹轮0号故障 ");
            }
            if (code == (byte)SupplyCode.FIREWHEEL_ERROR1)
            {
                stringBuilder.Append("拨弹轮1号故障 ");
            }
            if (code == (byte)SupplyCode.FIREWHEEL_TUNNEL_ERROR)
            {
                stringBuilder.Append("拨弹轮通道选择器0号故障 ");
            }
            if (code == (byte)SupplyCode.COOLER_ERROR0)
            {
                stringBuilder.Append("供弹盒0号故障 ");
            }
            if (code == (byte)SupplyCode.COOLER_ERROR1)
            {
                stringBuilder.Append("供弹盒1号故障 ");
            }
            if (code == (byte)SupplyCode.COOLER_ERROR2)
            {
                stringBuilder.Append("供弹盒2号故障 ");
            }
            if (code == (byte)SupplyCode.BAFFLER_ERROR)
            {
                stringBuilder.Append("挡板故障 ");
            }
            if (code == SupplyErrorCodeType.Scales)
            {
                stringBuilder.Append("弹丸称重故障 ");
            }
        }

        string errorString = stringBuilder.ToString();
        // If nothing was appended after the "envName:" prefix, an empty message is sent instead.
        if (errorString == (envName + ":"))
        {
            EnvWidget.AddError(GetEnvId(), string.Empty);
        }
        else
        {
            EnvWidget.AddError(GetEnvId(), errorString);
        }
    }

    private void ClearUIData()
    {
        bullets.text = "0/0";
        state.text = "离线";
        EnvWidget.AddError(GetEnvId(), string.Empty);
    }

    /// <summary>
    /// Stations 1 and 2 map to the red supply ids and 3 and 4 to the blue ones. Any other userid
    /// returns 0.
    /// </summary>
    private byte GetEnvId()
    {
        if (userid == 1)
        {
            return (byte)EnvErrorEnum.SUPPLY1_RED;
        }
        if (userid == 2)
        {
            return (byte)EnvErrorEnum.SUPPLY2_RED;
        }
        if (userid == 3)
        {
            return (byte)EnvErrorEnum.SUPPLY3_BLUE;
        }
        if (userid == 4)
        {
            return (byte)EnvErrorEnum.SUPPLY4_BLUE;
        }
        return 0;
    }
}

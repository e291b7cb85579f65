/*
 * Display and stop control for one exchange station, selected by userid. Each frame, Update
 * computes the coin total. If the server is connected and the station's exchangeInfoPro entry
 * exists, it then refreshes the connection sprite, the gold and silver counts and the error texts;
 * otherwise Clear resets the display. UpdateConncetion must run before UpdateError because it sets
 * m_connect, which gates error reporting. During progress 3, errors are also sent to EnvWidget and
 * mirrored into DataManager.hasSupplyException.
 */
using UnityEngine;
using TMPro;


/*
 *兑换站脚本
 */
public class ExchangeStation : MonoBehaviour
{
    /// <summary>
    /// Index into exchangeInfoPro and hasSupplyException. Value 1 is labelled red and maps to the
    /// red env id, 2 maps to blue, and other values map to env id 0.
    /// </summary>
    public byte userid;
    public string envName = "兑换站";
    public SpriteRenderer connect;
    //获取兑换站或雷达的状态，若有异常，在面板显示。同时状态栏及战报报显示问题。
    public TextMeshPro goldNum;
    public TextMeshPro silverNum;
    public TextMeshPro coinNum;
    public TextMeshPro ExchangeStationError;
    public TextMeshPro RadarError;

    DataManager m_data;
    byte m_connect;
    public ComplexBtn btnStop;
    void Start()
    {
        m_data = DataManager.Instance;

        btnStop.AddListener(OnBtnStop);
    }
    private void OnBtnStop()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // Sends the Stop code for this station's userid; the format arguments go straight to
        // SendGMComment instead of a pre-built string.
        GMWidget.SendGMComment("-exchangeproaction {0} {1}", userid, ExchangeCommand.Stop);
    }

    void Update()
    {
        if (m_data.exchangeInfoPro[userid] != null)
        {
            // Coins weight gold at 300 and silver at 100, so 2 gold and 1 silver give 700. This
            // runs before the connection check, so Clear can reset it to "0" later in the same
            // frame.
            coinNum.text = ( m_data.exchangeInfoPro[userid].goldCount * 300 + m_data.exchangeInfoPro[userid].silverCount *100).ToString();
        }
        if (!Utility.IsConnectServer() || m_data.exchangeInfoPro[userid] == null)
        {
            Clear();
            return;
        }

        UpdateConncetion();
        UpdateState();
        UpdateError();
    }

    private void UpdateError()
    {
        string str = string.Empty;
        if (userid == 1)
            str = "红";
        else
            str = "蓝";

        string strIro = string.Empty;

        if (m_data.exchangeInfoPro[userid] == null)
        {
            return;
        }
        // While the station reports offline, none of the error texts are touched and the previous
        // texts stay.
        if (m_connect == ConstWidget.B_FALSE)
        {
            return;
        }
        // A reading of 0 on IR1 or IR2 counts as triggered, and the sensor numbers collect into
        // strIro, e.g. "1号红外 2号红外 ".
        if (m_data.exchangeInfoPro[userid].IR1 == 0)
        {
            strIro += string.Format("{0}号红外 ", 1);
        }

        if (m_data.exchangeInfoPro[userid].IR2 == 0)
        {
            strIro += string.Format("{0}号红外 ", 2);
        }
        if (strIro != string.Empty)
        {
            ExchangeStationError.text = "红外被触发";
            ExchangeStationError.color = Color.yellow;
        }
        else
        {
            ExchangeStationError.text = string.Empty;
        }

        if (m_data.exchangeInfoPro[userid].radar_state == 1)
        {
            RadarError.text = "雷达阻塞";
            RadarError.color = Color.yellow;
        }
        else
        {
            RadarError.text = string.Empty;
        }
        // Trace at progress 3. Infrared only: sends the infrared message and the flag ends true.
        // Radar only: sends an empty entry, then the radar message, and the flag ends true. Both:
        // sends the infrared message, then the radar message, flag true. Neither: sends an empty
        // entry twice and the flag ends false.
        if (m_data.progress == 3)
        {
            if (strIro != string.Empty)
            {
                EnvWidget.AddError(GetEnvId(), string.Format("[{0}兑换站:{1} 红外被触发]", str,strIro));
                m_data.hasSupplyException[userid] = true;
            }
            else
            {
                EnvWidget.AddError(GetEnvId(), string.Empty);
                m_data.hasSupplyException[userid] = false;
            }
            if (m_data.exchangeInfoPro[userid].radar_state == 1)
            {
                EnvWidget.AddError(GetEnvId(), string.Format("[{0}兑换站:雷达阻塞]", str));
                m_data.hasSupplyException[userid] = true;
            }
            else if (strIro == string.Empty)
            {
                EnvWidget.AddError(GetEnvId(), string.Empty);
                m_data.hasSupplyException[userid] = false;
            }
        }

    }

    private void UpdateState()
    {
        if (m_data.exchangeInfoPro[userid] == null)
        {
            return;
        }
        goldNum.text = m_data.exchangeInfoPro[userid].goldCount.ToString();
        silverNum.text = m_data.exchangeInfoPro[userid].silverCount.ToString();
    }

    private void UpdateConncetion()
    {
        if (m_data.exchangeInfoPro[userid] == null)
        {
            return;
        }
        m_connect = m_data.exchangeInfoPro[userid].is_online;
        if (m_connect == ConstWidget.B_FALSE)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        if (m_connect == ConstWidget.B_TRUE)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
    }

    private void Clear()
    {
        goldNum.text = "0";
        silverNum.text = "0";
        coinNum.text = "0";
        ExchangeStationError.text = string.Empty;
        ExchangeStationError.color = Color.white;
        RadarError.text = string.Empty;
        RadarError.color = Color.white;

    }
    /// <summary>
    /// Env ids exist only for userid 1 and 2; anything else returns 0.
    /// </summary>
    private byte GetEnvId()
    {
        if (userid == 1)
        {
            return (byte)ENV.RED_EXCHANGE_POINT;
        }
        else if (userid == 2)
        {
            return (byte)ENV.BLUE_EXCHANGE_POINT;
        }
        else
        {
            return 0;
        }
    }
}

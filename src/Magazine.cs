/*
 * Mirrors one magazine's server-reported status into labels and an online icon, and lets the
 * operator request extra bullets through GM commands. Each frame, Update compares cached copies
 * against DataManager.magazineStatus[magazienID] and redraws only what changed. It also keeps the
 * shared hasMagazineException[magazienID] flag in step with the online state and error codes.
 * Error codes are bit masks turned into text by ErrorCodeToText. The add-bullet handlers act only
 * for ID 1 (red team) and ID 2 (blue team).
 */
using DG.Tweening;
using UnityEngine;

//接收服务器端发来的弹仓状态
public class Magazine : MonoBehaviour
{
    /// <summary>
    /// Indexes both magazineStatus and hasMagazineException; in the add-bullet handlers, 1 selects
    /// the red team and 2 the blue team.
    /// </summary>
    public int magazienID;//弹仓ID

    private int currentBullets;
    private int totalBullets;

    public SpriteRenderer onlineStatus;

    public Sprite iconOnline;
    public Sprite iconOffline;

    public TMPro.TextMeshPro priErrorLabel;
    public TMPro.TextMeshPro subErrorLabel;

    public TMPro.TextMeshPro bulletStatus;

    public ComplexBtn AddBullet200;
    public ComplexBtn AddBullet150;
    public TMPro.TMP_InputField inputField;
    public ComplexBtn AddBulletCustom;


    DataManager m_data;

    /// <summary>
    /// These caches start at 0. While the server also reports 0, Update sees no difference and the
    /// labels keep their scene text.
    /// </summary>
    int online;
    ushort priErrorCode;
    ushort subErrorCode;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        online = 0;
        currentBullets = 0;
        totalBullets = 0;

        AddBullet200.AddListener(OnAddBullet200);
        AddBullet150.AddListener(OnAddBullet150);
        AddBulletCustom.AddListener(OnAddBulletCustom);

        // Both error labels fade toward 0.5 alpha over half a second and loop forever, blinking
        // whatever text they currently hold.
        priErrorLabel.DOFade(0.5f, 0.5f).SetLoops(-1);
        subErrorLabel.DOFade(0.5f, 0.5f).SetLoops(-1);
    }

    // Update is called once per frame
    void Update()
    {
        // Both counts share one label, so a change in either rewrites it; for example, 120 of 200
        // shows 弹量：120/200.
        if (currentBullets != m_data.magazineStatus[magazienID].curBullet || totalBullets != m_data.magazineStatus[magazienID].TotalBullet)
        {
            currentBullets = m_data.magazineStatus[magazienID].curBullet;
            totalBullets = m_data.magazineStatus[magazienID].TotalBullet;

            bulletStatus.text = "弹量：" + currentBullets +"/"+ totalBullets;
        }

        if (online != m_data.magazineStatus[magazienID].online)
        {
            online = m_data.magazineStatus[magazienID].online;

            CheckMagazineOnline();
        }

        if (priErrorCode != m_data.magazineStatus[magazienID].priErrorCode)
        {
            priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            // A non-zero code raises the shared exception flag, but a zero code only clears the
            // label. The flag is lowered further down.
            if (priErrorCode != 0)
            {
                priErrorLabel.text = "主弹仓异常:" + ErrorCodeToText(priErrorCode);
                m_data.hasMagazineException[magazienID] = true;
            }
            else
                priErrorLabel.text = string.Empty;
        }

        if (subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;
            if (subErrorCode != 0)
            {
                subErrorLabel.text = "副弹仓异常:" + ErrorCodeToText(subErrorCode);
                m_data.hasMagazineException[magazienID] = true;
            } 
            else
                subErrorLabel.text = string.Empty;
        }

        // Runs after the checks above, so the flag is cleared only in a frame where the magazine
        // is online and both codes are zero. Any fault in the same frame leaves it true.
        if (online == 1 && priErrorCode == 0 && subErrorCode == 0)
        {
            m_data.hasMagazineException[magazienID] = false;
        }
            
    }

    void OnAddBullet200()
    {
        if(magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 200");
            UIWidgetFactory.ShowMessageBox("红队加弹200发");
        }
        else if(magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 200");
            UIWidgetFactory.ShowMessageBox("蓝队加弹200发");
        }
    }

    void OnAddBullet150()
    {
        if (magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 150");
            UIWidgetFactory.ShowMessageBox("红队加弹150发");
        }
        else if (magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 150");
            UIWidgetFactory.ShowMessageBox("蓝队加弹150发");
        }
    }

    void OnAddBulletCustom()
    {
        int bullet = 0;
        // If TryParse fails, bullet stays 0. Empty or non-numeric input, like zero or negative
        // numbers, therefore sends nothing.
        int.TryParse(inputField.text, out bullet);

        if (bullet <= 0)
            return;

        if (magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red {0}", bullet);
            UIWidgetFactory.ShowMessageBox("红队加弹{0}发", bullet.ToString());
        }
        else if (magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue {0}", bullet);
            UIWidgetFactory.ShowMessageBox("蓝队加弹{0}发", bullet.ToString());
        }
    }

    void CheckMagazineOnline()
    {
        // Only 0 and 1 are handled; any other online value leaves the icon as it was and does not
        // touch the exception flag.
        if(online == 0)
        {
            onlineStatus.sprite = iconOffline;

            m_data.hasMagazineException[magazienID] = true;
        }
        else if (online == 1)
        {
            onlineStatus.sprite = iconOnline;
        }
    }

    /// <summary>
    /// Each set bit appends its phrase in a fixed order with no separator, so 6 (bits 2 and 4)
    /// gives 电机堵转弹仓空. Bits above 16 are ignored, and a code with only such bits returns 未知错误.
    /// </summary>
    public string ErrorCodeToText(ushort errorCode)
    {
        string text = string.Empty;
        if ((errorCode & 1) != 0)
        {
            text += "测速模块堵弹";
        }

        if ((errorCode & 2) != 0)
        {
            text += "电机堵转";
        }

        if ((errorCode & 4) != 0)
        {
            text += "弹仓空";
        }

        if ((errorCode & 8) != 0)
        {
            text += "电机故障";
        }

        if ((errorCode & 16) != 0)
        {
            text += "测速故障";
        }

        if (string.IsNullOrEmpty(text))
            text = "未知错误";
        return text;
    }
}

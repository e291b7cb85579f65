/*
 * Sub-panel for one magazine, whose magazienID is set by the summary tile that opens it. It adds
 * 50 or 100 bullets through GM commands and shows the decoded primary and secondary error codes
 * from DataManager.magazineStatus. Each add writes a success entry through LogManager, and Return
 * destroys the panel through PannelManager. Update redraws each label only when its code changes.
 */
using DG.Tweening;
using UnityEngine;

//发射机构子面板
class SubPannelMagazineWidget : MonoBehaviour
{
    //弹仓ID
    public int magazienID;

    public SpriteBtn BtnReturn;
    public SpriteBtn BtnAddBullets100;
    public SpriteBtn BtnAddBullets50;

    public TMPro.TextMeshPro priErrorLabel;
    public TMPro.TextMeshPro subErrorLabel;

    /// <summary>
    /// Start at 0, so while both codes are 0 the labels keep their prefab text instead of showing
    /// "Status: OK".
    /// </summary>
    ushort priErrorCode;
    ushort subErrorCode;

    DataManager m_data;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;

        BtnReturn.AddListener(OnBtnReturn);
        BtnAddBullets100.AddListener(OnBtnAddBullets100);
        BtnAddBullets50.AddListener(OnBtnAddBullets50);
    }

    void OnBtnAddBullets50()
    {
        // IDs other than 1 and 2 send nothing and log nothing.
        if (magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 50");
            LogManager.AddSucLog("红队加弹50发", LogType.System);
        }
        else if (magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 50");
            // The blue message carries a TextMeshPro inline sprite tag that the red message lacks.
            LogManager.AddSucLog("蓝队加弹50发<sprite=7>", LogType.System);
        }
    }

    void OnBtnAddBullets100()
    {
        if (magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 100");
            LogManager.AddSucLog("红队加弹100发", LogType.System);
        }
        else if (magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 100");
            LogManager.AddSucLog("蓝队加弹100发", LogType.System);
        }
    }

    void OnBtnReturn()
    {
        PannelManager.DestroyPannel();
    }


    // Update is called once per frame
    void Update()
    {
        if (priErrorCode != m_data.magazineStatus[magazienID].priErrorCode)
        {
            priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            if (priErrorCode != 0)
            {
                priErrorLabel.text = "PRI Status:" + ErrorCodeToText(priErrorCode);
            }
            else
                priErrorLabel.text = "PRI Status: OK";
        }

        if (subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;
            if (subErrorCode != 0)
            {
                subErrorLabel.text = "SUB Status:" + ErrorCodeToText(subErrorCode);
            }
            else
                subErrorLabel.text = "SUB Status: OK";
        }
    }

    /// <summary>
    /// Decodes the same five bits as Magazine.ErrorCodeToText into English tags, each followed by
    /// two spaces, so 3 gives "[SpeedBlock]  [MotoBlock]  ". A code with only bits above 16 returns
    /// an empty string, leaving just "PRI Status:" or "SUB Status:".
    /// </summary>
    public string ErrorCodeToText(ushort errorCode)
    {
        string text = string.Empty;
        if ((errorCode & 1) != 0)
        {
            text += "[SpeedBlock]  ";
        }

        if ((errorCode & 2) != 0)
        {
            text += "[MotoBlock]  ";
        }

        if ((errorCode & 4) != 0)
        {
            text += "[Empty]  ";
        }

        if ((errorCode & 8) != 0)
        {
            text += "[MotoError]  ";
        }

        if ((errorCode & 16) != 0)
        {
            text += "[SpeedError]  ";
        }

        return text;
    }
}

/*
 * Mirrors one base start/stop device, chosen by baseRobotDevID, from
 * DataManager.baseRobotDevStatus onto a panel, and sends it open, close and self-check commands.
 * Update compares cached copies of the online flag, the device status and three motor states with
 * the shared data. It rewrites text, colour or icon only when a value changed. An offline device
 * or a faulty motor sets m_data.hasBaseException for this ID to true. That flag is cleared only
 * when the device is online and all three motors are normal.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseRobotDev : MonoBehaviour
{
    private DataManager m_data = null;
    /// <summary>
    /// Index into baseRobotDevStatus and hasBaseException. The command handlers act only for 1 and
    /// 2.
    /// </summary>
    public int baseRobotDevID;
    /// <summary>
    /// Cached online value. 2 shows iconOffline and raises the exception flag, 1 shows iconOnline,
    /// and other values leave the icon as is.
    /// </summary>
    private int online;

    public TMPro.TextMeshPro curStatusText;
    private int curStatus;

    public SpriteRenderer onlineStatus;
    public Sprite iconOnline;
    public Sprite iconOffline;

    public ComplexBtn OpenBaseDev;
    public ComplexBtn CloseBaseDev;
    public ComplexBtn SelfCheck;

    public TMPro.TextMeshPro moto1Status1;
    public TMPro.TextMeshPro moto1Status2;
    public TMPro.TextMeshPro moto1Status3;
    /// <summary>
    /// Per-motor display state: 0 normal, 1 offline, 2 stalled.
    /// </summary>
    private int curStatus1 = 1;
    private int curStatus2 = 1;
    private int curStatus3 = 1;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        

        OpenBaseDev.AddListener(OnOpenBaseDev);
        CloseBaseDev.AddListener(OnCloseBaseDev);

        SelfCheck.AddListener(OnSelfCheck);

        // Because online starts at 2, a device that reports 2 from the outset does not call
        // CheckBaseRobotDevOnline until the value changes. Motor states start at 3, which matches
        // no computed value, so the first Update writes all three motor labels.
        online = 2;
        curStatus1 = 3;
        curStatus2 = 3;
        curStatus3 = 3;

        // A reported status of 0 likewise writes no text until the status changes.
        curStatus = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Change detection limits icon updates and exception raising to the frame on which online
        // actually changes.
        if (online != m_data.baseRobotDevStatus[baseRobotDevID].online)
        {
            online = m_data.baseRobotDevStatus[baseRobotDevID].online;

            CheckBaseRobotDevOnline();
        }
        if (curStatus != m_data.baseRobotDevStatus[baseRobotDevID].status)
        {
            curStatus = m_data.baseRobotDevStatus[baseRobotDevID].status;
            // Off reads "closed", actioning "expanding", resetting "closing" and on "expanded".
            // Any other status keeps the previous text.
            if(curStatus == (int)baseDevStatus.baseDevStatus_off)
            {
                curStatusText.text = "闭合";
            }
            else if(curStatus == (int)baseDevStatus.baseDevStatus_actioning)
            {
                curStatusText.text = "正在展开";
            }
            else if(curStatus == (int)baseDevStatus.baseDevStatus_resetting)
            {
                curStatusText.text = "正在闭合";
            }
            else if(curStatus == (int)baseDevStatus.baseDevStatus_on)
            {
                curStatusText.text = "展开";
            }
        }

        // Motors are checked before the clear test below, so that test sees this frame's motor
        // states. A motor fault set here can't be cleared in the same frame.
        CheckMotoStatus();


        //基地启停设备，电机状态正常时，屏蔽告警
        if(online ==1&& curStatus1 == 0 && curStatus2 == 0 && curStatus3 == 0)
        {
            m_data.hasBaseException[baseRobotDevID] = false;
        }
    }

    void CheckMotoStatus()
    {
        int tempMoto1 = 0;
        int tempMoto2 = 0;
        int tempMoto3 = 0;

        // Stall takes priority: block_status 1 gives 2 whatever the online bit says. Otherwise
        // online_status 1 gives 1, which the label shows as offline, and anything else gives 0.
        // For example block 0 with online 1 gives 1, shown as "1-离线".
        if(m_data.baseRobotDevStatus[baseRobotDevID].base_moto_one_block_status == 1)
        {
            tempMoto1 = 2;
        }
        else if(m_data.baseRobotDevStatus[baseRobotDevID].base_moto_one_online_status == 1)
        {
            tempMoto1 = 1;
        }
        else
        {
            tempMoto1 = 0;
        }

        if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_two_block_status == 1)
        {
            tempMoto2 = 2;
        }
        else if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_two_online_status == 1)
        {
            tempMoto2 = 1;
        }
        else
        {
            tempMoto2 = 0;
        }

        if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_three_block_status == 1)
        {
            tempMoto3 = 2;
        }
        else if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_three_online_status == 1)
        {
            tempMoto3 = 1;
        }
        else
        {
            tempMoto3 = 0;
        }

        // A label and the flag are touched only when that motor's state changes. Returning to
        // normal restores white text but leaves the flag for Update's all-normal check to clear.
        if(tempMoto1 != curStatus1)
        {
            curStatus1 = tempMoto1;
            if(curStatus1 == 0)
            {
                moto1Status1.text = "1-正常";
                moto1Status1.color = ColorDef.White;
            }
            else if(curStatus1 == 1)
            {
                moto1Status1.text = "1-离线";
                moto1Status1.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
            else if (curStatus1 == 2)
            {
                moto1Status1.text = "1-堵转";
                moto1Status1.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
        }
        if (tempMoto2 != curStatus2)
        {
            curStatus2 = tempMoto2;
            if (curStatus2 == 0)
            {
                moto1Status2.text = "2-正常";
                moto1Status2.color = ColorDef.White;
            }
            else if (curStatus2 == 1)
            {
                moto1Status2.text = "2-离线";
                moto1Status2.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
            else if (curStatus2 == 2)
            {
                moto1Status2.text = "2-堵转";
                moto1Status2.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
        }
        if (tempMoto3 != curStatus3)
        {
            curStatus3 = tempMoto3;
            if (curStatus3 == 0)
            {
                moto1Status3.text = "3-正常";
                moto1Status3.color = ColorDef.White;
            }
            else if (curStatus3 == 1)
            {
                moto1Status3.text = "3-离线";
                moto1Status3.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
            else if (curStatus3 == 2)
            {
                moto1Status3.text = "3-堵转";
                moto1Status3.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;
            }
        }

    }

    void OnOpenBaseDev()
    {
        // ID 1 addresses device 0 and ID 2 addresses device 1. The second argument is 1 for open,
        // 2 for close and 0 for self-check across the three handlers.
        if(baseRobotDevID == 1)
        {
            GMWidget.SendGMComment("-basedev 0 1");
        }
        else if(baseRobotDevID == 2)
        {
            GMWidget.SendGMComment("-basedev 1 1");
        }
    }

    void OnCloseBaseDev()
    {
        if (baseRobotDevID == 1)
        {
            GMWidget.SendGMComment("-basedev 0 2");
        }
        else if (baseRobotDevID == 2)
        {
            GMWidget.SendGMComment("-basedev 1 2");
        }
        
    }

    void OnSelfCheck()
    {
        if (baseRobotDevID == 1)
        {
            GMWidget.SendGMComment("-basedev 0 0");
        }
        else if (baseRobotDevID == 2)
        {
            GMWidget.SendGMComment("-basedev 1 0");
        }
    }
    /// <summary>
    /// Called only from Update, and only on a change of online.
    /// </summary>
    void CheckBaseRobotDevOnline()
    {
        if (online == 2)
        {
            onlineStatus.sprite = iconOffline;
            m_data.hasBaseException[baseRobotDevID] = true;
        }
        else if(online == 1)
        {
            onlineStatus.sprite = iconOnline;
        }
    }
}

/*
 * Shows the amorerror indicator when any of robots 10, 11, 110 or 111 reports an armor fault. The
 * check is repeated from Update. The button opens the exception panel prefab. Start must run
 * before Update, because the check reads the DataManager reference that Start stores.
 */
using UnityEngine;

public class ExceptionWidget : MonoBehaviour
{
    public ComplexBtn openExceptionPanelBtn;
    public GameObject amorerror;
    private float m_timing = 0;
    private DataManager m_data;
    // Use this for initialization
    void Start()
    {        
        m_data = DataManager.Instance;

        openExceptionPanelBtn.AddListener(OpenExceptionPanel);
        amorerror.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        m_timing += Time.deltaTime;
        // m_timing is never reset in this class, so once it exceeds one second UpdateInfo runs on
        // every later frame.
        if (m_timing > 1)
        {
            UpdateInfo();
        }
    }

    private void UpdateInfo()
    {
        //存在异常  or 不存在异常
        if (!GetBaseOrOutpostError())
        {
            // GetBaseOrOutpostError returns true when all four robots are fault-free, so the
            // indicator is turned on only when it returns false.
            if (!amorerror.activeSelf)
            {
                amorerror.SetActive(true);
            }
        }
        else
        {
            if (amorerror.activeSelf)
            {
                amorerror.SetActive(false);
            }
        }
    }



    void OpenExceptionPanel()
    {
        PannelManager.CreatePannel("Prefabs/RobotExceptionWidget/ExceptionPanel", true);
    }


    /// <summary>
    /// 基地哨兵 是否都无装甲板故障
    /// </summary>
    /// <returns></returns>
    public bool GetBaseOrOutpostError()
    {
        // A single robot with an armor fault makes this false. Disconnected robots count as
        // fault-free.
        if (GetRobotAmorError(10) && GetRobotAmorError(11) && GetRobotAmorError(110) && GetRobotAmorError(111))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否有装甲版故障
    /// </summary>
    /// <param name="robotid"></param>
    /// <returns></returns>
    public bool GetRobotAmorError(int robotid)
    {
        ///没有连接的时候
        if (!m_data.robots[robotid].robotStatus.connState)
        {
            // A disconnected robot reports no armor fault, even if its module codes are nonzero.
            return true;
        }

        RobotData robot = m_data.robots[robotid];
        RobotOrginModuleStatus status = m_data.robots[robotid].moduleInfo;

        // armorN counts only when strikeNum is at least N+1. The first counted nonzero code
        // returns false; if none is counted, the result is true.
        if (status.armor0 != 0 && robot.strikeNum >= 1)
        {
            return false;
        }


        if (status.armor1 != 0 && robot.strikeNum >= 2)
        {
            return false;
        }

        if (status.armor2 != 0 && robot.strikeNum >= 3)
        {
            return false;
        }

        if (status.armor3 != 0 && robot.strikeNum >= 4)
        {
            return false;
        }

        if (status.armor4 != 0 && robot.strikeNum >= 5)
        {
            return false;
        }

        if (status.armor5 != 0 && robot.strikeNum >= 6)
        {
            return false;
        }

        if (status.armor6 != 0 && robot.strikeNum >= 7)
        {
            return false;
        }

        if (status.armor7 != 0 && robot.strikeNum >= 8)
        {
            return false;
        }
        if (status.armor8 != 0 && robot.strikeNum >= 9)
        {
            return false;
        }

        if (status.armor9 != 0 && robot.strikeNum >= 10)
        {
            return false;
        }

        return true;
    }

}

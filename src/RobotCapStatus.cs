/*
 * Lists, for one team, the robots whose robotCapStatus entry in DataManager equals 1, rebuilding
 * the label every frame. A GameProgressNotify clears every entry and the label.
 */
using UnityEngine;
using TMPro;

/**
 * 机厅筛查状态
 */
public class RobotCapStatus : MonoBehaviour
{
    public TextMeshPro state;

    public int teamid; // 0: red, 1: blue

    // Use this for initialization
    void Start()
    {
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }

    // 对战进度信息推送
    void OnGameProgressNotify(GameProgressNotify ev)
    {
        for (int i = 0; i < DataManager.Instance.robotCapStatus.Length; i++)
        {
            DataManager.Instance.robotCapStatus[i] = 0;
        }

        state.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        string str = string.Empty;

        // Red reads indexes 0–6 as R1–R7, and blue reads indexes 11–17 as B1–B7; for example,
        // entry 12 set to 1 adds "B2 ". Any other teamid shows an empty label.
        if (teamid == 0)
        {
            // 红色队伍
            for (int i = 0; i < 7; i++)
            {
                if (DataManager.Instance.robotCapStatus[i] == 1)
                {
                    str += string.Format("R{0} ", i + 1);
                }
            }
        }
        else if (teamid == 1)
        {
            // 蓝色队伍
            for (int j = 11; j < 18; j++)
            {
                int index = j - 10;
                if (DataManager.Instance.robotCapStatus[j] == 1)
                {
                    str += string.Format("B{0} ", index);
                }
            }
        }

        state.text = str;
    }
}

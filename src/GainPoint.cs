/*
 * Copies team figures from the DataManager singleton into TextMeshPro labels every frame.
 * teamInfos[0] feeds the red labels and teamInfos[1] the blue ones, and a shared cooldown label is
 * also set.
 */
using TMPro;
using UnityEngine;

public class GainPoint : MonoBehaviour
{
    public TextMeshPro redBloodPack;
    public TextMeshPro redEnergy;
    public TextMeshPro coolingTime;
    public TextMeshPro blueBloodPack;
    public TextMeshPro blueEnergy;

    private DataManager m_data;
    private int cooltime;

    // Use this for initialization
    private void Start()
    {
        m_data = DataManager.Instance;
    }

    // Update is called once per frame
    private void Update()
    {
        redBloodPack.text = m_data.teamInfos[0].bloodPackNum.ToString();
        redEnergy.text = m_data.teamInfos[0].gainPointData.ToString();
        // Ceiling rounds the remaining cooldown up, so 2.1 seconds shows as "3S".
        cooltime = (int)System.Math.Ceiling(m_data.中心增益点冷却时间);
        coolingTime.text = cooltime.ToString() + "S";

        blueBloodPack.text = m_data.teamInfos[1].bloodPackNum.ToString();
        blueEnergy.text = m_data.teamInfos[1].gainPointData.ToString();
    }
}

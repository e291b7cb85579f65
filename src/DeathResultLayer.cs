/*
 * Shows why a robot lost health. Ten loss rates are stored and ranked from largest to smallest.
 * The top three are drawn with name, bar width and rounded percent, and the rest are summed into a
 * fourth row. The three serialized arrays need at least four entries each.
 */
using UnityEngine;
using TMPro;

public class DeathResultLayer : MonoBehaviour
{
    public TextMeshPro[] TxtProInjuryNames;       // 各损失比率名称
    public SpriteRenderer[] SpriteSliders;      // 各损失比率滑动条
    public TextMeshPro[] TxtInjuryRates;          // 各损失比率百分比

    /// <summary>
    /// Index 10 is never written and stays 0, but it still takes part in the ranking and in the
    /// remainder sum.
    /// </summary>
    private float[] m_InjuryRates = new float[11];  // 受击损失百分比，撞击扣血百分比。。。。前四名的值

    public void CopyToInjuryRate(float _hit, float _overspeed, float _overfreq, float _overpower, float _overheat, float _moduleoffline, float _punish, float _serverkill, float _crash, float _wifioffline)
    {
        m_InjuryRates[0] = _hit;
        m_InjuryRates[1] = _overspeed;
        m_InjuryRates[2] = _overfreq;
        m_InjuryRates[3] = _overpower;
        m_InjuryRates[4] = _overheat;
        m_InjuryRates[5] = _moduleoffline;
        m_InjuryRates[6] = _punish;
        m_InjuryRates[7] = _serverkill;
        m_InjuryRates[8] = _crash;
        m_InjuryRates[9] = _wifioffline;
        UpdateRbInjuryRate();
    }

    void UpdateRbInjuryRate()
    {
        // Indexes are sorted instead of the rates, so each rate keeps its name in strInjuryName.
        int[] _rateid = new int[m_InjuryRates.Length];
        for (int i = 0; i < _rateid.Length; ++i)
            _rateid[i] = i;
        int temp = 0;
        for (int i = 0; i < _rateid.Length; ++i)
            for (int j = i + 1; j < _rateid.Length; ++j)
            {
                if (m_InjuryRates[_rateid[j]] > m_InjuryRates[_rateid[i]])
                {
                    temp = _rateid[i];
                    _rateid[i] = _rateid[j];
                    _rateid[j] = temp;
                }
            }
        float _leftrate = 0;
        for (int i = 0; i < 3; ++i)
        {
            temp = _rateid[i];
            TxtProInjuryNames[i].text = strInjuryName[temp];
            SpriteSliders[i].size = new Vector2(m_InjuryRates[temp], 1);
            // Rates are fractions: 0.374 becomes 37.4 + 0.5 = 37.9, truncated to 37%.
            TxtInjuryRates[i].text = (int)(m_InjuryRates[temp] * 100 + 0.5) + "%";
            _leftrate += m_InjuryRates[temp];
        }

        TxtProInjuryNames[3].text = "其它";
        float _rate = 0;
        // The remainder row sums every rate from rank four on; for example, 0.05 + 0.03 gives 8.5,
        // shown as 8%.
        for (int i = 3; i < _rateid.Length; i++)
        {
            _rate += m_InjuryRates[_rateid[i]];
        }
        SpriteSliders[3].size = new Vector2(_rate, 1);
        TxtInjuryRates[3].text = (int)(_rate * 100 + 0.5) + "%";
    }

    private static string[] strInjuryName = new string[]
    {
        "受击",
            "超速",
            "超频",
            "超功率",
            "超热量",
            "模块离线",
            "惩罚",
            "服务器",
            "撞击",
            "wifi离线"
    };
}

/*
 * Plots one robot's power readings against a threshold line on a graph. Every frame, both series
 * are emptied and refilled from DataManager. The input field edits the shared threshold value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerPlot : MonoBehaviour
{
    public int robotID;
    public WMG_Axis_Graph PowerGraph;
    private WMG_Series m_powerSeries;
    private WMG_Series m_threasholdSeries;
    private DataManager m_data;

    public TMP_InputField inputTx;

    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        PowerGraph.legend.hideLegend = true;
        m_powerSeries = PowerGraph.addSeries();
        m_threasholdSeries = PowerGraph.addSeries();
        m_threasholdSeries.lineColor = Color.red;
        m_threasholdSeries.hidePoints = true;

        m_powerSeries.StartRealTimeUpdate();

        inputTx.text = "" + m_data.powerThreashold;
        inputTx.onEndEdit.AddListener(OnEnterThreashold);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateSeries();
    }

    public void UpdateSeries()
    {
        // update
        m_powerSeries.pointValues.Clear();
        m_threasholdSeries.pointValues.Clear();

        // With no power data, both series stay empty, so the graph shows nothing, the threshold
        // line included.
        if (m_data.robots[robotID].robotPower == null)
        {
            return;
        }

        m_threasholdSeries.pointValues.AddRange(m_data.powerThreashlodSeries);
        m_powerSeries.pointValues.AddRange(m_data.robots[robotID].robotPower);
    }

    // Enter threshold
    private void OnEnterThreashold(string input)
    {
        float thresh = 0;
        // Input that does not parse is ignored: the stored threshold stays unchanged while the
        // field keeps the typed text.
        if (float.TryParse(input, out thresh))
        {
            m_data.powerThreashold = thresh;
        }
    }
}

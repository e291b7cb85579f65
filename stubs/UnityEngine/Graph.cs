// Stand-in for the graph asset's WMG_ types that PowerPlot uses: a series keeps its points; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class WMG_List<T> : List<T> { }

public class WMG_Legend
{
    public bool hideLegend;
}

public class WMG_Node : MonoBehaviour { }

public class WMG_Link : MonoBehaviour { }

public class WMG_Series
{
    public bool hidePoints;
    public Color lineColor = Color.white;
    public WMG_List<Vector2> pointValues = new WMG_List<Vector2>();
    public void StartRealTimeUpdate() { }
}

public class WMG_Axis_Graph : MonoBehaviour
{
    public WMG_Legend legend = new WMG_Legend();
    public WMG_Series addSeries()
    {
        return new WMG_Series();
    }
}

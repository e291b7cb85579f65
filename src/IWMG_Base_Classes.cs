/*
 * Two interfaces: one for refreshing a cached value or list while raising a change flag, and for
 * swapping two values or lists; one for finding a link path between two nodes.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IWMG_Caching_Functions
{

    void updateCacheAndFlagList<T>(ref List<T> cache, List<T> val, ref bool flag);

    void updateCacheAndFlag<T>(ref T cache, T val, ref bool flag);

    void SwapVals<T>(ref T val1, ref T val2);

    void SwapValsList<T>(ref List<T> val1, ref List<T> val2);

}
public interface IWMG_Path_Finding
{

    List<WMG_Link> FindShortestPathBetweenNodes(WMG_Node fromNode, WMG_Node toNode);

    List<WMG_Link> FindShortestPathBetweenNodesWeighted(WMG_Node fromNode, WMG_Node toNode, bool includeRadii);
}

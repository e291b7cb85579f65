/*
 * Keeps a stack of open panels made from Resources prefabs. CreatePannel puts each new one 10
 * units further along negative z than those open, with a child Mask object behind it, and
 * DestroyPannel destroys the last one made. Entries destroyed elsewhere are dropped from the list
 * before each use.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弹出面板管理: each panel opens above those already open, on a mask; DestroyPannel closes the top one.
/// </summary>
public static class PannelManager
{
    private static readonly List<GameObject> m_pannels = new List<GameObject>();

    /// <summary>
    /// 创建面板
    /// </summary>
    /// <param name="resourcesPath">Resources下的预制体路径</param>
    /// <param name="clickMaskToClose">点击遮罩是否关闭面板</param>
    public static GameObject CreatePannel(string resourcesPath, bool clickMaskToClose)
    {
        m_pannels.RemoveAll(p => p == null);
        GameObject prefab = Resources.Load(resourcesPath) as GameObject;
        GameObject pannel = Object.Instantiate(prefab, null, false);
        // With two live panels the new one sits at z -30; the first one sits at -10.
        pannel.transform.localPosition = new Vector3(0, 0, -10 * (m_pannels.Count + 1));

        GameObject mask = new GameObject("Mask");
        mask.transform.SetParent(pannel.transform, false);
        mask.transform.localPosition = new Vector3(0, 0, 1);
        if (clickMaskToClose)
        {
            mask.AddComponent<MaskPannelWidget>();
        }

        m_pannels.Add(pannel);
        return pannel;
    }

    /// <summary>
    /// 创建结算面板
    /// </summary>
    public static GameObject JustForCreateResultPannel(string resourcesPath, bool clickMaskToClose)
    {
        return CreatePannel(resourcesPath, clickMaskToClose);
    }

    /// <summary>
    /// 关闭最上层的面板
    /// </summary>
    public static void DestroyPannel()
    {
        m_pannels.RemoveAll(p => p == null);
        if (m_pannels.Count == 0)
        {
            return;
        }
        GameObject top = m_pannels[m_pannels.Count - 1];
        // The panel leaves the list at once, so a second call in the same frame closes the next
        // panel even though Destroy has not yet taken effect.
        m_pannels.RemoveAt(m_pannels.Count - 1);
        Object.Destroy(top);
    }
}

/*
 * Calls PannelManager.DestroyPannel when a click on this object completes.
 */
using UnityEngine;

public class MaskPannelWidget : MonoBehaviour {
    void OnMouseUpAsButton()
    {
        PannelManager.DestroyPannel();
    }
}

/*
 * Shows 异常 or 正常 for one magazine, depending on whether either of its error codes in DataManager
 * is non-zero, and blinks the whole widget. Start builds a setter that writes the same alpha to
 * the sprite and the text, then tweens it from 1 to 0 over one second, yo-yo looping forever;
 * SetLink ties the tween to this GameObject. Update rewrites the text only when a code changes.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class ManagerErrorCodeWidget : MonoBehaviour
{
    public TMPro.TextMeshPro txtMesh;
    SpriteRenderer render;
    public int magazineID;
    public DataManager dataManager;

    /// <summary>
    /// Start at 0, so while both server codes stay 0 the text is never written and keeps its scene
    /// value.
    /// </summary>
    public int priCurrentErrorCode;
    public int subCurrentErrorCode;
    // Start is called before the first frame update
    void Start()
    {
        dataManager = DataManager.Instance;
        render = transform.GetComponent<SpriteRenderer>();
        DOSetter<float> setter = (x) =>
        {
            Color color = render.color;
            color.a = x;
            render.color = color;

            txtMesh.alpha = x;
        };

        DOTween.To(setter, 1, 0, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetLink(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

        if (priCurrentErrorCode != dataManager.magazineStatus[magazineID].priErrorCode || subCurrentErrorCode != dataManager.magazineStatus[magazineID].subErrorCode)
        {
            priCurrentErrorCode = dataManager.magazineStatus[magazineID].priErrorCode;
            subCurrentErrorCode = dataManager.magazineStatus[magazineID].subErrorCode;
            if (priCurrentErrorCode != 0 || subCurrentErrorCode != 0)
            {
                txtMesh.text = "异常";
            }
            else
                txtMesh.text = "正常";
        }

    }
}

/*
 * Turns a collider-backed object into a button. Mouse hover and press scale btn_obj with
 * 0.2-second DOTween tweens, and a completed click runs every callback added through AddListener.
 * SetIsAble switches off both the tweens and the click.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ComplexBtn : MonoBehaviour
{
    public GameObject btn_obj;

    private Delegate del;

    private Vector3 obj_normalScale;

    private bool isAble;

    private bool bEnter;

    /// <summary>
    /// A value of 0 turns off the hover grow; minScale 0 likewise turns off the press shrink.
    /// </summary>
    public float maxScale;

    public float minScale;

    // Start is called before the first frame update
    void Start()
    {
        this.isAble = true;
        obj_normalScale = this.btn_obj.transform.localScale;
    }

    //Clean the Btn
    void OnDestroy()
    {
        del = null;
    }

    void OnMouseEnter()
    {
        if (!this.isAble)
            return;

        bEnter = true;

        if (maxScale == 0)
            return;

        this.btn_obj.transform.DOScale(this.maxScale, 0.2f).SetEase(Ease.Linear);
    }

    void OnMouseExit()
    {
        if (!this.isAble)
            return;

        bEnter = false;
        this.btn_obj.transform.DOScale(this.obj_normalScale, 0.2f).SetEase(Ease.Linear);
    }

    void OnMouseDown()
    {
        if (!this.isAble)
            return;

        if (minScale == 0)
            return;

        this.btn_obj.transform.DOScale(this.minScale, 0.2f).SetEase(Ease.Linear);
    }

    void OnMouseUp()
    {
        if (!this.isAble)
            return;

        // Released while still hovering, the button returns to hover size; if the pointer left
        // first, OnMouseExit already restored normal scale.
        if (bEnter)
        {
            if (maxScale == 0)
                return;

            this.btn_obj.transform.DOScale(this.maxScale, 0.2f).SetEase(Ease.Linear);
        }
    }

    private void OnMouseUpAsButton()
    {
        if (!this.isAble)
            return;

        if(del != null)
        {
            del.DynamicInvoke();
        }
    }

    public void AddListener(Action callback)
    {
        if (callback == null)
            return;
        if(del == null)
        {
            this.del = callback;
        }
        else
        {
            // Callbacks run in the order they were added, and adding the same one twice runs it
            // twice.
            this.del = Action.Combine(del, callback);
        }
    }

    public void SetIsAble(bool enable)
    {
        this.isAble = enable;
    }

}

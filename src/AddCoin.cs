/*
 * Wires eight ComplexBtn fields to handlers that each pass one fixed "-addmoney" command to
 * GMWidget.SendGMCommentForce and log which handler fired. The handlers differ only in the two
 * numbers after the command word. The Red handlers send 0 as the first number and the Blue
 * handlers send 1. The second number is 10, 50, 100 or 500, matching the field the handler is
 * attached to.
 */
using UnityEngine;

public class AddCoin : MonoBehaviour
{
    public ComplexBtn BtnRedAdd10;
    public ComplexBtn BtnRedAdd50;
    public ComplexBtn BtnRedAdd100;
    public ComplexBtn BtnRedAdd500;
    public ComplexBtn BtnBlueAdd10;
    public ComplexBtn BtnBlueAdd50;
    public ComplexBtn BtnBlueAdd100;
    public ComplexBtn BtnBlueAdd500;

    void Start()
    {
        // All eight fields must be assigned in the inspector before Start runs, because each one
        // is dereferenced here without a null check.
        this.BtnRedAdd10.AddListener(OnBtnRedAdd10);
        this.BtnRedAdd50.AddListener(OnBtnRedAdd50);
        this.BtnRedAdd100.AddListener(OnBtnRedAdd100);
        this.BtnRedAdd500.AddListener(OnBtnRedAdd500);
        this.BtnBlueAdd10.AddListener(OnBtnBlueAdd10);
        this.BtnBlueAdd50.AddListener(OnBtnBlueAdd50);
        this.BtnBlueAdd100.AddListener(OnBtnBlueAdd100);
        this.BtnBlueAdd500.AddListener(OnBtnBlueAdd500);
    }

    void OnBtnBlueAdd10()
    {
        GMWidget.SendGMCommentForce("-addmoney 1 10");
        Debug.Log("裁判加弹 OnBtnBlueAdd10");
    }
    void OnBtnBlueAdd50()
    {
        GMWidget.SendGMCommentForce("-addmoney 1 50");
        Debug.Log("裁判加弹 OnBtnBlueAdd50");
    }
    void OnBtnBlueAdd100()
    {
        GMWidget.SendGMCommentForce("-addmoney 1 100");
        Debug.Log("裁判加弹 OnBtnBlueAdd100");
    }
    void OnBtnBlueAdd500()
    {
        GMWidget.SendGMCommentForce("-addmoney 1 500");
        Debug.Log("裁判加弹 OnBtnBlueAdd500");
    }

    void OnBtnRedAdd10()
    {
        GMWidget.SendGMCommentForce("-addmoney 0 10");
        Debug.Log("裁判加弹 OnBtnRedAdd10");
    }
    void OnBtnRedAdd50()
    {
        GMWidget.SendGMCommentForce("-addmoney 0 50");
        Debug.Log("裁判加弹 OnBtnRedAdd50");
    }
    void OnBtnRedAdd100()
    {
        GMWidget.SendGMCommentForce("-addmoney 0 100");
        Debug.Log("裁判加弹 OnBtnRedAdd100");
    }
    void OnBtnRedAdd500()
    {
        GMWidget.SendGMCommentForce("-addmoney 0 500");
        Debug.Log("裁判加弹 OnBtnRedAdd500");
    }

    void Update()
    {

    }
}

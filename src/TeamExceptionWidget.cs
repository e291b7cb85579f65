using UnityEngine;
using UnityEngine.UI;

public class TeamExceptionWidget : MonoBehaviour
{
    #region 构造函数

    // Use this for initialization
    private void Start()
    { }

    // Update is called once per frame
    private void Update()
    { }
    #endregion 构造函数
}

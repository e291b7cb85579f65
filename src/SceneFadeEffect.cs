/*
 * Plays the login transition and carries it into the next scene. The first login click moves and
 * enlarges the logo, fades the black backdrop over 4.2 s and slides the input widgets down over 2
 * s. When the slide ends, ServerUI starts loading. When the black fade ends, the logo and white
 * backdrop fade over 4 s before the object destroys itself.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景过渡时的淡入淡出效果
/// </summary>
public class SceneFadeEffect : MonoBehaviour
{
    /// 输入框
    public TMP_InputField inputName;
    public TMP_InputField inputPasswd;

    public SpriteRenderer sp_background_black;
    public SpriteRenderer sp_background_white;

    public GameObject input_widgets;

    public SpriteRenderer sp_logo;
    public TextMeshPro textVersion;

    public TextMeshPro textBtn;
    public GameObject btnLogin;

    private bool m_loginClicked;

    private void Start()
    {
        // Keeps this object and its running tweens alive across the ServerUI load, which begins
        // before the fades finish.
        DontDestroyOnLoad(gameObject);
        btnLogin.GetComponent<SpriteBtn>().AddListener(OnLoginClicked);
    }

    void OnLoginClicked()
    {
        // Later clicks are ignored, so the tweens and the scene load start only once.
        if (m_loginClicked)
        {
            return;
        }
        m_loginClicked = true;
        ShowLoginEffect();
    }

    #region ↓↓↓动画部分

    /// <summary>
    /// 显示登陆特效 白变黑 LOGO向上
    /// </summary>
    private void ShowLoginEffect()
    {
        //LOGO运动
        sp_logo.transform.DOMoveY(1f, 1f);
        sp_logo.transform.DOScale(1.3f, 1f);
        //背景变化
        sp_background_black.DOFade(0f, 4.2f).OnComplete(OnComplete_Black2White);
        //登陆组件
        input_widgets.transform.DOMoveY(-6f, 2f).OnComplete(OnLoginWidgetsDown);
    }

    

    /// <summary>
    /// 输入框组件移动完成
    /// </summary>
    private void OnLoginWidgetsDown()
    {
        SceneManager.LoadSceneAsync("ServerUI");
    }


    /// <summary>
    /// 显示登陆动画完成
    /// </summary>
    private void OnComplete_Black2White()
    {
        sp_logo.DOFade(0, 4);
        sp_background_white.DOFade(0, 4).OnComplete(OnComplete_LoginSequence);
    }

    /// <summary>
    /// 登陆场景动画播放完成
    /// </summary>
    private void OnComplete_LoginSequence()
    {
        
        Destroy(gameObject);
    }
    #endregion

}

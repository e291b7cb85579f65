/*
 * Sets the status banner's text, text color and background sprite from the match progress and
 * pause flag. During progress 2, 3 and 4 it also loops an animation of two 13-dot rows spreading
 * outward to the left and right. ChangeProgress stops any running animation first, so StartLoop
 * always starts from an empty state and every other state ends with no dots. StartLoop builds the
 * dots and then starts the coroutine, while StopLoop stops the coroutine before destroying the
 * dots it reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameStatusWidget : MonoBehaviour
{
    public SpriteRenderer statusSp;
    public TextMeshPro statusText;

    public SpriteRenderer leftPointPrefab;
    public SpriteRenderer rightPointPrefab;

    /// <summary>
    /// These arrays are filled by CreateAllPoint and set back to null by ClearAllPoint, so they
    /// hold dots only while the loop runs.
    /// </summary>
    SpriteRenderer[] leftPointLine;
    SpriteRenderer[] rightPointLine;
    private SpritesManager m_spMgr;

    Coroutine coroutine;

    void Awake()
    {
        m_spMgr = SpritesManager.Instance;
    }

    void CreateAllPoint()
    {
        leftPointLine = new SpriteRenderer[13];
        rightPointLine = new SpriteRenderer[13];
        // pos.x starts at 0.05 and grows by 0.1 for each pair, so pair i sits 0.05 + 0.1·i from
        // the prefab's position. That puts the first pair at ±0.05 and the thirteenth at ±1.25. An
        // alpha of 0 hides each dot until the coroutine lights it.
        Vector3 pos = new Vector3(0.05f, 0, 0);
        for (int i = 0; i < leftPointLine.Length; i++)
        { 
            leftPointLine[i] = Instantiate(leftPointPrefab, transform, false);
            leftPointLine[i].color = new Color(1, 1, 1, 0);
            leftPointLine[i].transform.position = leftPointLine[i].transform.position + new Vector3(-pos.x, 0, 0);
            rightPointLine[i] = Instantiate(rightPointPrefab, transform, false);
            rightPointLine[i].color = new Color(1, 1, 1, 0);
            rightPointLine[i].transform.position = rightPointLine[i].transform.position + new Vector3(pos.x, 0, 0);
            pos.x += 0.1f;
        }
    }

    void ClearAllPoint()
    {
        for (int i = 0; i < leftPointLine.Length; i++)
        {
            Destroy(leftPointLine[i].gameObject);
            Destroy(rightPointLine[i].gameObject);
        }
        leftPointLine = null;
        rightPointLine = null;
    }

    void StartLoop()
    {
        // Restarting rather than stacking keeps a single coroutine and a single set of dots.
        if(coroutine != null)
        {
            StopLoop();
        }
        CreateAllPoint();
        coroutine = StartCoroutine(GraduallyLighten());
    }

    void StopLoop()
    {
        // The coroutine is stopped before the dots are destroyed, because it writes colors to
        // them. Both callers check that coroutine is non-null before calling this.
        StopCoroutine(coroutine);
        coroutine = null;
        ClearAllPoint();
    }

    /// <summary>
    /// Lights the pairs outward, one pair every 0.083 s, then clears them in the same outward
    /// order. One sweep of 26 steps takes about 2.16 s and repeats until StopLoop runs.
    /// </summary>
    IEnumerator GraduallyLighten()
    {
        while (true)
        {
            for (int i = 0; i < leftPointLine.Length; i++)
            {
                leftPointLine[i].color = new Color(1, 1, 1, 1);
                rightPointLine[i].color = new Color(1, 1, 1, 1);
                yield return new WaitForSeconds(0.083f);
            }
            for (int i = 0; i < leftPointLine.Length; i++)
            {
                leftPointLine[i].color = new Color(1, 1, 1, 0);
                rightPointLine[i].color = new Color(1, 1, 1, 0);
                yield return new WaitForSeconds(0.083f);
            }
        }
    }

    public void ChangeProgress(int progress , bool isPause)
    {
        if(coroutine != null)
        {
            StopLoop();
        }

        //主界面显示
        if(isPause)
        {
            statusText.text = "Timeout";
            statusText.color = Color.white;
            statusSp.sprite = m_spMgr.GetSprite("gmp_up_red");
            return;
        }
        switch (progress)
        {
            // The default case covers 0 and any value outside 1 to 6.
            default://初始模式
                statusText.text = "Offine";
                statusText.color = Color.white;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_gray");
                break;
            case 1://准备模式
                statusText.text = "Ready";
                statusText.color = Color.white;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_green");
                LogGameMode();
                break;
            case 2://复位摆放模式
                // Only states 2, 3 and 4 start the dot loop, and they share black text on the
                // yellow sprite.
                StartLoop();
                statusText.text = "Setup";
                statusText.color = Color.black;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
                break;
            case 3://进入场景模式
                StartLoop();
                statusText.text = "Initializing";
                statusText.color = Color.black;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
                break;
            case 4://读秒模式
                StartLoop();
                statusText.text = "5-second Countdown";
                statusText.color = Color.black;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
                break;
            case 5://比赛模式
                statusText.text = "In play";
                statusText.color = Color.white;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_green");
                break;
            case 6://比赛结束模式
                statusText.text = "Match Complete";
                statusText.color = Color.black;
                statusSp.sprite = m_spMgr.GetSprite("gmp_up_white");
                break;             
        }
    }

    void LogGameMode()
    {
        // Logs a warning for GameMode values 1 to 6; any other value logs nothing.
        switch (DataManager.Instance.GameMode)
        {
            case 1:
                LogManager.AddWarningLog("Now in Standard", LogType.System);
                break;
            case 2:
                LogManager.AddWarningLog("Now in ICRA", LogType.System);
                break;
            case 3:
                LogManager.AddWarningLog("Now in TC", LogType.System);
                break;
            case 4:
                LogManager.AddWarningLog("Now in Student", LogType.System);
                break;
            case 5:
                LogManager.AddWarningLog("Now in Custom A", LogType.System);
                break;
            case 6:
                LogManager.AddWarningLog("Now in Custom B", LogType.System);
                break;
        }
    }
}

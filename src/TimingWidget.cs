/*
 * Counts elapsed seconds from Start and redraws them as a clock text every frame. When the button
 * fires, it sends a resume command, posts a continue event if progress equals 3, and then destroys
 * its own object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TimingWidget : MonoBehaviour {
    public ComplexBtn btn;
    public TextMeshPro time;

    private float m_time;

    void Start () {
        m_time = 0;
        btn.AddListener (OnClose);
    }
    
    void Update () {
        m_time += Time.deltaTime;
        SetTimeUI ();
    }

    void SetTimeUI () {
        string strtime = null;
        if (m_time < 60) {
            strtime = string.Format ("00:{0:D2}", (int) m_time);
        } else if (m_time < 3600) {
            // Example: 3725.4 seconds skips this branch and takes the last one, which shows
            // 01:02:05.
            strtime = string.Format ("{0:D2}:{1:D2}", (int) (m_time / 60), (int) (m_time % 60));
        } else {
            strtime = string.Format ("{0:D2}:{1:D2}:{2:D2}", (int) (m_time / 3600), (int) (m_time % 3600 / 60), (int) (m_time % 60));
        }

        this.time.text = strtime;
    }

    void OnClose () {
        GMWidget.SendGMComment ("-resume");

        if (DataManager.Instance.progress == 3) {
            ContinueSelfCheckEvent eve = new ContinueSelfCheckEvent ();
            ThreadPool.MainLoop.PostMessage (eve);
        }

        GameObject.Destroy (this.gameObject);
    }
}

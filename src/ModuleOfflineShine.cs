/*
 * Makes the attached sprite and text blink by tweening their alpha from 1 to 0 and back, in 0.5 s
 * halves. Awake starts this loop running forever.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;

public class ModuleOfflineShine : MonoBehaviour
{
    public TextMeshPro txtMesh;

    private SpriteRenderer render;
    private Tweener m_tweener;

    private void Awake()
    {
        ResetDoTweenTime(-1);
    }

    public void ResetDoTweenTime(int cnt)
    {
        if (m_tweener != null)
        {
            // A request for an endless loop while one is already running leaves it alone. Any
            // other request kills the current tween and starts a new one with cnt yoyo loops.
            if (cnt == -1 && m_tweener.Loops() == -1)
            {
                return;
            }

            m_tweener.Complete();
            m_tweener.SetAutoKill(false);
            m_tweener.Kill(false);
            m_tweener = null;
            Debug.Log("释放成功");
        }
        StartAnimation(cnt);
    }

    void StartAnimation(int cnt)
    {
        render = transform.GetComponent<SpriteRenderer>();
        DOSetter<float> alphaSetter = delegate (float x)
        {
            Color col = render.color;
            col.a = x;
            render.color = col;
            txtMesh.alpha = x;
        };
        m_tweener = DOTween.To(alphaSetter, 1.0f, 0.0f, 0.5f).SetEase(Ease.Linear).SetLoops(cnt,LoopType.Yoyo).SetLink(gameObject);
    }

}

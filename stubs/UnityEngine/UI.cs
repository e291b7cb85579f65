// Stand-in for the engine's UI, events, scene manager, sprite atlas and event-system namespaces:
// only what the scripts use. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public enum OriginHorizontal { Left, Right }

        public Sprite sprite;
        public float fillAmount = 1;
        public int fillOrigin;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame: the scene's roots go, but those kept on load, and the registered scene is built.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadSceneLater(sceneName); }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        // The art is not here: an atlas holds no sprites.
        public int spriteCount { get { return 0; } }
        public int GetSprites(Sprite[] sprites) { return 0; }
    }
}

namespace UnityEngine.EventSystems
{
    // The scripts import the namespace only.
    public class EventSystem : MonoBehaviour { }
}

// Stand-in for the engine's player loop: frames, the script life cycle called by reflection,
// coroutines, end-of-frame destruction, scene loads and the operator's input. Not the engine;
// the player (player/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pendingUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();
        private static string pendingScene;
        private static SceneManagement.AsyncOperation pendingOperation;

        internal static float time;
        internal static readonly List<string> guiLabels = new List<string>();

        /// <summary>True once Application.Quit was called.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The root objects of the loaded scene.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static IReadOnlyList<string> GuiLabels { get { return guiLabels; } }

        [ModuleInitializer]
        internal static void Init()
        {
            // The engine's runtime carries GB2312; this one gets it from the code-pages provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Builds a registered scene now, as the player does for the first scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad) DestroyNow(root);
            scenes[name]();
        }

        /// <summary>Fills the unset serialized fields of the scripts under a scene object, as the engine loads a saved scene.</summary>
        public static void Fill(GameObject root)
        {
            PrefabView.FillScene(root);
        }

        internal static SceneManagement.AsyncOperation LoadSceneLater(string name)
        {
            pendingScene = name;
            pendingOperation = new SceneManagement.AsyncOperation();
            return pendingOperation;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (KeyCode k in pendingDown)
                if (Input.held.Add(k)) Input.down.Add(k);
            foreach (KeyCode k in pendingUp)
                if (Input.held.Remove(k)) Input.up.Add(k);
            pendingDown.Clear();
            pendingUp.Clear();

            List<MonoBehaviour> live = ActiveBehaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
                if (mb.started && Live(mb)) Call(mb, "Update");

            // A coroutine started during this frame's Start or Update that yielded null is resumed
            // again here in the same frame. Unity resumes it only after the next frame's Update
            // calls.
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && time >= co.waitUntil) Step(co);
            coroutines.RemoveAll(c => c.done);

            DG.Tweening.DOTween.Advance(deltaTime);

            guiLabels.Clear();
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (mb.started) Call(mb, "OnGUI");

            foreach (Object obj in pendingDestroy.ToArray())
                DestroyNow(obj);
            pendingDestroy.Clear();

            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
                pendingOperation.isDone = true;
            }

            Input.down.Clear();
            Input.up.Clear();
            pendingUp.UnionWith(releaseNext);
            releaseNext.Clear();
        }

        /// <summary>Mouse down, up as button and up on the object's scripts unless its collider is disabled,
        /// the focus to its input field, and its Button's onClick.</summary>
        public static void Click(GameObject go)
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            // In this stub the mouse messages are still sent when the object has no Collider2D at
            // all. Unity sends OnMouse messages only to objects that have a collider.
            if (collider == null || collider.enabled)
                foreach (string message in new[] { "OnMouseDown", "OnMouseUpAsButton", "OnMouseUp" })
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                        if (Live(mb)) Call(mb, message);
            TMPro.TMP_InputField field = go.GetComponent<TMPro.TMP_InputField>();
            if (field != null && field.enabled) field.ActivateInputField();
            UI.Button button = go.GetComponent<UI.Button>();
            // The Button's onClick fires here even when its object is inactive. Unity's UI never
            // delivers a click to an inactive object.
            if (button != null && button.enabled) Guard(() => button.onClick.Invoke());
        }

        /// <summary>The key goes down in the next frame and up in the one after.</summary>
        public static void KeyPress(KeyCode key)
        {
            pendingDown.Add(key);
            releaseNext.Add(key);
        }

        public static void KeyDown(KeyCode key)
        {
            pendingDown.Add(key);
        }

        public static void KeyUp(KeyCode key)
        {
            pendingUp.Add(key);
        }

        /// <summary>Sets the focused input field's text and raises its onEndEdit; false with no focus.</summary>
        public static bool Type(string text)
        {
            TMPro.TMP_InputField field = TMPro.TMP_InputField.focused;
            if (!field || !field.gameObject.activeInHierarchy) return false;
            field.text = text;
            Guard(() => field.onEndEdit.Invoke(text));
            return true;
        }

        internal static bool Live(MonoBehaviour mb)
        {
            return mb && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Walk(root, true))
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabled && mb.awoken) list.Add(mb);
            return list;
        }

        internal static IEnumerable<GameObject> Walk(GameObject go, bool activeOnly)
        {
            if (go.destroyed || (activeOnly && !go.activeSelfFlag)) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Walk(child.gameObject, activeOnly))
                    yield return g;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in Walk(go, true).ToArray())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!mb.awoken) Wake(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Walk(go, true).ToArray())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                List<GameObject> all = Walk(go, false).ToList();
                foreach (GameObject g in all)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (!mb.awoken) continue;
                        if (active && mb.enabled && g.activeInHierarchy) Call(mb, "OnDisable");
                        Call(mb, "OnDestroy");
                    }
                go.transform.SetParent(null, false);
                roots.Remove(go);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (Live(mb)) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static void Step(Coroutine co)
        {
            try
            {
                while (true)
                {
                    // A coroutine ends here as soon as its script is disabled, not only when its
                    // object is deactivated or destroyed. Unity keeps a disabled script's
                    // coroutines running.
                    if (co.done || !Live(co.owner)) { co.done = true; return; }
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext())
                    {
                        co.stack.Pop();
                        if (co.stack.Count == 0) { co.done = true; return; }
                        continue;
                    }
                    object current = top.Current;
                    if (current is WaitForSeconds wait)
                    {
                        co.waitUntil = time + wait.seconds;
                        return;
                    }
                    if (current is IEnumerator nested)
                    {
                        co.stack.Push(nested);
                        continue;
                    }
                    // Any other yielded value, a Coroutine included, just resumes the routine in
                    // the next frame. Unity holds a routine that yields a Coroutine until that
                    // coroutine has finished.
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogError(e);
            }
        }

        /// <summary>Calls a script message (public or private, no parameters) as the engine does.</summary>
        internal static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Find(mb.GetType(), message);
            if (m == null) return;
            Guard(() =>
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            });
        }

        private static MethodInfo Find(System.Type type, string message)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, message), out MethodInfo found)) return found;
                MethodInfo m = null;
                for (System.Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                methods[(type, message)] = m;
                return m;
            }
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}

// Stand-in for DOTween: tweens move their value linearly from start to end over their duration on
// the frame clock, then raise OnComplete; a Sequence plays its parts and callbacks in order. Not DOTween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative;
        internal bool finished;
        internal Component target;
        internal TweenCallback onComplete;

        public int Loops() { return loops; }

        internal abstract void Apply(float progress);

        /// <summary>Moves the tween on; true once it has ended.</summary>
        internal bool Advance(float dt)
        {
            if (target is not null && !target) return true;
            elapsed += dt;
            if (duration <= 0 || (loops >= 0 && elapsed >= duration * Math.Max(1, loops)))
            {
                Finish();
                return true;
            }
            int loop = (int)(elapsed / duration);
            float p = (elapsed - loop * duration) / duration;
            // LoopType.Incremental plays like Restart in this stub: every loop starts again from
            // the captured start value. DOTween instead carries each loop on from where the last
            // one ended.
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p);
            return false;
        }

        internal void Finish()
        {
            if (finished) return;
            finished = true;
            Apply(loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0 : 1);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 target3;
        private readonly bool[] axes;
        private bool begun;
        private Vector3 start, end;

        internal Tweener(Component target, Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration, params bool[] axes)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.target3 = to;
            this.duration = duration;
            this.axes = axes;
            DOTween.active.Add(this);
        }

        internal override void Apply(float p)
        {
            if (!begun)
            {
                begun = true;
                start = getter();
                end = start;
                if (axes[0]) end.x = relative ? start.x + target3.x : target3.x;
                if (axes[1]) end.y = relative ? start.y + target3.y : target3.y;
                if (axes[2]) end.z = relative ? start.z + target3.z : target3.z;
            }
            setter(start + (end - start) * p);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float at, Tween tween, TweenCallback callback)> parts = new List<(float, Tween, TweenCallback)>();
        private readonly HashSet<int> reached = new HashSet<int>();
        private float lastPosition = -1;

        internal Sequence()
        {
            DOTween.active.Add(this);
        }

        internal void Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.active.Remove(tween);
                duration = Math.Max(duration, at + tween.duration * Math.Max(1, tween.loops));
            }
            else duration = Math.Max(duration, at);
            parts.Add((at, tween, callback));
        }

        internal override void Apply(float p)
        {
            float position = p * duration;
            if (position < lastPosition) reached.Clear();
            lastPosition = position;
            for (int i = 0; i < parts.Count; i++)
            {
                var (at, tween, callback) = parts[i];
                if (position < at) continue;
                if (tween == null)
                {
                    if (reached.Add(i)) callback?.Invoke();
                    continue;
                }
                float local = tween.duration <= 0 ? 1 : Math.Min(1, (position - at) / tween.duration);
                tween.Apply(local);
                if (local >= 1 && reached.Add(i)) tween.onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            float value = startValue;
            return new Tweener(null, () => new Vector3(value, 0, 0), v => { value = v.x; setter(v.x); }, new Vector3(endValue, 0, 0), duration, true, false, false);
        }

        internal static void Advance(float dt)
        {
            foreach (Tween t in active.ToArray())
                if (active.Contains(t) && t.Advance(dt)) active.Remove(t);
        }

        internal static void Kill(Tween t, bool complete)
        {
            if (!active.Remove(t)) return;
            if (complete) t.Finish();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return DOScale(t, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, endValue, duration, true, true, true);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, new Vector3(endValue, 0, 0), duration, true, false, false);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, new Vector3(0, endValue, 0), duration, false, true, false);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            // The snapping argument is ignored in this stub. DOTween with snapping true rounds the
            // moved value to whole numbers.
            return new Tweener(t, () => t.position, v => t.position = v, new Vector3(0, endValue, 0), duration, false, true, false);
        }

        public static Tweener DOBlendableLocalRotateBy(this Transform t, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener tw = new Tweener(t, () => t.localEulerAngles, v => t.localEulerAngles = v, byValue, duration, true, true, true);
            tw.relative = true;
            return tw;
        }

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            return new Tweener(r, () => new Vector3(r.color.a, 0, 0), v => { Color c = r.color; c.a = v.x; r.color = c; }, new Vector3(endValue, 0, 0), duration, true, false, false);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in DOTween.active.ToArray())
                if (ReferenceEquals(t.target, target)) { DOTween.Kill(t, complete); n++; }
            return n;
        }
    }

    public static class ShortcutExtensionsTMPText
    {
        public static Tweener DOFade(this TMPro.TMP_Text text, float endValue, float duration)
        {
            return new Tweener(text, () => new Vector3(text.alpha, 0, 0), v => text.alpha = v.x, new Vector3(endValue, 0, 0), duration, true, false, false);
        }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t) { DOTween.Kill(t, true); }
        public static void Kill(this Tween t, bool complete = false) { DOTween.Kill(t, complete); }
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t, null); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t, null); return s; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>
        /// Auto-kill cannot be turned off in this stub, because a tween leaves the active list as
        /// soon as it ends. DOTween keeps a tween set to false alive so that it can be replayed.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { return t; }
        /// <summary>
        /// The ease is ignored, so every tween in this stub moves linearly. DOTween eases with
        /// OutQuad unless told otherwise.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        /// <summary>
        /// In this stub the linked object's transform replaces the tween's target, so DOKill on the
        /// component the tween was made for no longer finds it. DOTween keeps the target and only
        /// ties the tween's life to the linked object.
        /// </summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween { t.target = gameObject.transform; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
    }
}

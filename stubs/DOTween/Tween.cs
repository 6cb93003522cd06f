// Small working replacement of DOTween (DG.Tweening): tweens and sequences that interpolate over
// game time, ticked once per frame by Engine's update runners. A tween starts on its first tick
// (its start value is read then), loops, eases, completes (OnComplete, then anyone awaiting it)
// or is killed. A tween whose target Unity object was destroyed is killed silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool speedBased;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool started;
        internal float elapsed;
        internal int loopIndex;
        List<Action> onEnd;

        internal Tween() { }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>Shows the tween at the given time since its start (loops included).</summary>
        internal void Goto(float time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            int loop;
            float pos;
            if (duration <= 0f || time >= FullDuration - 1e-4f)
            {
                loop = Math.Max(loops, 1) - 1;
                pos = duration;
            }
            else
            {
                loop = (int)(time / duration);
                pos = time - loop * duration;
            }
            while (loopIndex < loop)
            {
                Render(duration, loopIndex);
                loopIndex++;
                NewLoop();
            }
            Render(pos, loop);
        }

        internal bool AtEnd => loops >= 0 && (duration <= 0f || elapsed >= FullDuration - 1e-4f);

        internal virtual void Startup() { }
        internal abstract void Render(float pos, int loop);
        internal virtual void NewLoop() { }
        internal virtual void Rewind() => loopIndex = 0;

        internal virtual bool TargetDestroyed() => target is UnityEngine.Object o && o == null;

        /// <summary>Ends the tween: completed (OnComplete runs) or killed; then its waiters resume.</summary>
        internal virtual void End(bool completed)
        {
            if (!active) return;
            active = false;
            TweenManager.Remove(this);
            if (completed && onComplete != null)
            {
                try { onComplete(); }
                catch (Exception e) { Debug.LogException(e); }
            }
            var list = onEnd;
            onEnd = null;
            if (list != null) foreach (var a in list) a();
        }

        internal void WhenEnded(Action action)
        {
            if (!active) action();
            else (onEnd ??= new List<Action>()).Add(action);
        }
    }

    public sealed class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener() { }

        internal override void Startup() => startup?.Invoke();

        internal override void Render(float pos, int loop)
        {
            float x = duration > 0f ? pos / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) x = 1f - x;
            float f = Eases.Evaluate(ease, x);
            if (loopType == LoopType.Incremental) f += loop;
            apply(f);
        }

        /// <summary>
        /// A tween of a value from its value at start to <paramref name="end"/>(start); speed-based
        /// tweens take distance / speed as their duration.
        /// </summary>
        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, Func<T, T> end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, float> distance)
        {
            var t = new Tweener { target = target, duration = duration };
            T from = default, to = default;
            t.startup = () =>
            {
                from = get();
                to = end(from);
                if (t.speedBased && distance != null) t.duration = duration > 0f ? distance(from, to) / duration : 0f;
            };
            t.apply = f => set(lerp(from, to, f));
            TweenManager.Add(t);
            return t;
        }
    }

    /// <summary>Tweens, intervals and callbacks played one after another (its own ease is not used).</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        readonly List<Item> items = new List<Item>();

        internal Sequence() { }

        /// <summary>
        /// Only Append, AppendInterval and AppendCallback exist in this stub; DOTween's Sequence
        /// also has Join, Insert, Prepend and their callback and interval forms.
        /// </summary>
        public Sequence Append(Tween t)
        {
            TweenManager.Remove(t);
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { start = duration, tween = t });
            duration += t.FullDuration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { start = duration, callback = callback });
            return this;
        }

        // Items are shown in order up to the position; each finished one is shown at its end once
        // per loop, so a later tween of the same property never overwrites an earlier one.
        internal override void Render(float pos, int loop)
        {
            foreach (var item in items)
            {
                if (item.done || pos < item.start) continue;
                if (item.tween == null)
                {
                    item.done = true;
                    item.callback?.Invoke();
                    continue;
                }
                float local = pos - item.start;
                float length = item.tween.FullDuration;
                if (local >= length)
                {
                    item.tween.Goto(length);
                    item.done = true;
                    item.tween.onComplete?.Invoke();
                }
                else item.tween.Goto(local);
            }
        }

        /// <summary>
        /// Each new loop replays the items forward whatever the loop type. In DOTween, a Yoyo
        /// sequence plays backward on alternate loops, and the sequence's own ease shapes its whole
        /// timeline.
        /// </summary>
        internal override void NewLoop()
        {
            foreach (var item in items)
            {
                item.done = false;
                item.tween?.Rewind();
            }
        }

        internal override void Rewind()
        {
            base.Rewind();
            NewLoop();
        }

        internal override bool TargetDestroyed()
        {
            foreach (var item in items)
                if (item.tween != null && item.tween.TargetDestroyed()) return true;
            return false;
        }

        internal override void End(bool completed)
        {
            if (!active) return;
            base.End(completed);
            foreach (var item in items) item.tween?.End(false);
        }
    }

    /// <summary>The running top-level tweens, ticked once per frame before the scripts' Update.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool ticking;

        static TweenManager() => Engine.Resetting += () => { running.Clear(); ticking = false; };

        internal static void Add(Tween t)
        {
            running.Add(t);
            if (ticking) return;
            ticking = true;
            Engine.updateRunners.Add(Tick);
        }

        internal static void Remove(Tween t) => running.Remove(t);

        static bool Tick()
        {
            foreach (var t in running.ToArray())
            {
                if (!t.active) continue;
                if (t.TargetDestroyed())
                {
                    t.End(false);
                    continue;
                }
                try
                {
                    t.elapsed += Time.deltaTime;
                    t.Goto(t.elapsed);
                    if (t.AtEnd) t.End(true);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    t.End(false);
                }
            }
            return true;
        }

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in running.ToArray())
            {
                if (!ReferenceEquals(t.target, target)) continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }
    }

    /// <summary>
    /// Only Sequence and the float and Color forms of To exist in this stub; DOTween's To also
    /// covers other value types, and DOTween has statics such as KillAll.
    /// </summary>
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Tweener.Make(null, () => getter(), v => setter(v), _ => endValue, duration, Lerps.Float, Lerps.FloatDistance);

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Tweener.Make(null, () => getter(), v => setter(v), _ => endValue, duration, Lerps.Color, null);
    }

    /// <summary>
    /// Only these settings exist in this stub; DOTween also has SetDelay, SetId, SetUpdate,
    /// SetRelative and callbacks such as OnStart, OnUpdate and OnKill.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween => t.SetLoops(loops, t.loopType);

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            t.speedBased = true;
            return t;
        }
    }

    /// <summary>
    /// Kill is the only control here; DOTween also offers Play, Pause, Restart, Complete and
    /// similar controls on a tween.
    /// </summary>
    public static class TweenExtensions
    {
        /// <summary>Kills the tween; with complete, it first jumps to its end and runs OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active) return;
            if (complete)
            {
                t.Goto(t.loops < 0 ? t.duration : t.FullDuration);
                t.End(true);
            }
            else t.End(false);
        }
    }

    internal static class Lerps
    {
        public static float Float(float a, float b, float f) => a + (b - a) * f;
        public static float FloatDistance(float a, float b) => Math.Abs(b - a);
        public static Vector3 Vector(Vector3 a, Vector3 b, float f) => a + (b - a) * f;
        public static float VectorDistance(Vector3 a, Vector3 b) => (b - a).magnitude;

        public static Color Color(Color a, Color b, float f) =>
            new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
    }
}

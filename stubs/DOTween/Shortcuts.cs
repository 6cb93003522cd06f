// Stand-in for DOTween's shortcut extensions (Transform, RectTransform, TMP_Text), paths,
// DOKill and AsyncWaitForCompletion. Each shortcut tweens one property of its target from its
// value when the tween starts to the end value.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only these two modes exist in this stub; DOTween's RotateMode also has WorldAxisAdd and
    /// LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360 }

    /// <summary>
    /// This stub has no CubicBezier path type, unlike DOTween.
    /// </summary>
    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.position, v => target.position = Snap(v, snapping), _ => endValue, duration,
                Lerps.Vector, Lerps.VectorDistance);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.position.y,
                y => { var p = target.position; p.y = Snap(y, snapping); target.position = p; },
                _ => endValue, duration, Lerps.Float, Lerps.FloatDistance);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), _ => endValue, duration,
                Lerps.Vector, Lerps.VectorDistance);

        /// <summary>
        /// Turns the Euler angles to the end value: Fast the shortest way round each axis,
        /// FastBeyond360 by the whole difference (0 to 360 is a full turn).
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Tweener.Make(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v),
                start => mode == RotateMode.Fast
                    ? start + new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z))
                    : endValue,
                duration, Lerps.Vector, Lerps.VectorDistance);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.localScale, v => target.localScale = v, _ => endValue, duration,
                Lerps.Vector, Lerps.VectorDistance);

        /// <summary>
        /// Moves along the waypoints from the position at start, at constant speed along the path;
        /// CatmullRom runs a smooth curve through them. Speed-based: duration = length / speed.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D)
        {
            var t = new Tweener { target = target, duration = duration };
            var points = new List<Vector3>();
            var lengths = new List<float>();
            t.startup = () =>
            {
                var nodes = new List<Vector3> { target.position };
                nodes.AddRange(path);
                points.Add(nodes[0]);
                for (int i = 0; i + 1 < nodes.Count; i++)
                {
                    if (pathType == PathType.Linear) points.Add(nodes[i + 1]);
                    else
                    {
                        Vector3 p0 = nodes[Math.Max(i - 1, 0)], p1 = nodes[i], p2 = nodes[i + 1], p3 = nodes[Math.Min(i + 2, nodes.Count - 1)];
                        // Each CatmullRom segment is cut into a fixed 10 straight steps here,
                        // whereas DOTween's DOPath takes that count as its resolution argument,
                        // which defaults to 10.
                        for (int s = 1; s <= 10; s++) points.Add(CatmullRom(p0, p1, p2, p3, s / 10f));
                    }
                }
                float total = 0f;
                lengths.Add(0f);
                for (int i = 1; i < points.Count; i++) lengths.Add(total += Vector3.Distance(points[i - 1], points[i]));
                if (t.speedBased) t.duration = duration > 0f ? total / duration : 0f;
            };
            t.apply = f =>
            {
                float total = lengths[lengths.Count - 1];
                float d = Mathf.Clamp01(f) * total;
                int i = 1;
                while (i < points.Count - 1 && lengths[i] < d) i++;
                if (points.Count == 1 || total <= 0f) target.position = points[points.Count - 1];
                else
                {
                    float segment = lengths[i] - lengths[i - 1];
                    target.position = Lerps.Vector(points[i - 1], points[i], segment > 0f ? (d - lengths[i - 1]) / segment : 1f);
                }
            };
            TweenManager.Add(t);
            return t;
        }

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => TweenManager.Kill(target, complete);

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) =>
            0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));

        static float Shortest(float delta)
        {
            delta %= 360f;
            if (delta > 180f) delta -= 360f;
            else if (delta < -180f) delta += 360f;
            return delta;
        }

        internal static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, ShortcutExtensions.Snap(y, snapping)),
                _ => endValue, duration, Lerps.Float, Lerps.FloatDistance);
    }

    public static class ShortcutExtensionsTMPText
    {
        public static Tweener DOFade(this TMP_Text target, float endValue, float duration) =>
            Tweener.Make(target, () => target.alpha, a => target.alpha = a, _ => endValue, duration, Lerps.Float, Lerps.FloatDistance);
    }

    public static class DOTweenModuleUnityVersion
    {
        /// <summary>A task that completes when the tween completes or is killed.</summary>
        public static Task AsyncWaitForCompletion(this Tween t)
        {
            var source = new TaskCompletionSource<bool>();
            t.WhenEnded(() => source.TrySetResult(true));
            return source.Task;
        }
    }
}

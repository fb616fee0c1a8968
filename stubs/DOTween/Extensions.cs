// Stand-in for the DOTween tweening library (DG.Tweening): the shortcut, settings and control
// extensions the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return Make(target, duration, () => from = target.position, t => target.position = Lerp(from, endValue, t));
        }

        public static Tweener DOMove(this Rigidbody2D target, Vector2 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            Vector3 to = new Vector3(endValue.x, endValue.y, 0);
            // Writes the transform position directly, unlike the real DOTween, which moves a
            // Rigidbody2D through its MovePosition.
            return Make(target, duration, () => { from = target.transform.position; to.z = from.z; }, t => target.transform.position = Lerp(from, to, t));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return Make(target, duration, () => from = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                p.y = from + (endValue - from) * t;
                target.localPosition = p;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return Make(target, duration, () => from = target.localScale, t => target.localScale = Lerp(from, endValue, t));
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return Make(target, duration, () => from = target.localScale.y, t =>
            {
                Vector3 s = target.localScale;
                s.y = from + (endValue - from) * t;
                target.localScale = s;
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = default(Quaternion), to = Euler(endValue);
            return Make(target, duration, () => from = target.rotation, t => target.rotation = Nlerp(from, to, t));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = default(Quaternion), to = Euler(endValue);
            return Make(target, duration, () => from = target.localRotation, t => target.localRotation = Nlerp(from, to, t));
        }

        /// <summary>Moves along a Catmull-Rom curve from the current position through the waypoints, at an even pace.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            Vector3[] points = null;
            float[] ends = null;
            return Make(target, duration, () =>
            {
                points = new Vector3[path.Length + 1];
                points[0] = target.position;
                Array.Copy(path, 0, points, 1, path.Length);
                ends = new float[points.Length];
                for (int i = 1; i < points.Length; i++)
                {
                    ends[i] = ends[i - 1] + Distance(points[i - 1], points[i]);
                }
            }, t =>
            {
                int last = points.Length - 1;
                float d = t * ends[last];
                int i = 1;
                while (i < last && d > ends[i])
                {
                    i++;
                }
                float length = ends[i] - ends[i - 1];
                float u = length > 0 ? (d - ends[i - 1]) / length : 1;
                target.position = CatmullRom(points[Math.Max(i - 2, 0)], points[i - 1], points[i], points[Math.Min(i + 1, last)], u);
            });
        }

        /// <summary>Shakes the scale around its start value, ending on it; randomness is not simulated.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Vector3 from = default(Vector3);
            return Make(target, duration, () => from = target.localScale, t =>
            {
                float k = t >= 1 ? 0 : strength * (fadeOut ? 1 - t : 1) * (float)Math.Sin(Math.PI * vibrato * t);
                target.localScale = new Vector3(from.x + k, from.y + k, from.z + k);
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0;
            return Make(target, duration, () => from = target.alpha, t => target.alpha = from + (endValue - from) * t);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color from = default(Color);
            return Make(target, duration, () => from = target.color, t => target.color = new Color(
                from.r + (endValue.r - from.r) * t, from.g + (endValue.g - from.g) * t,
                from.b + (endValue.b - from.b) * t, from.a + (endValue.a - from.a) * t));
        }

        /// <summary>
        /// The real DOTween also takes an optional snapping argument here, which this stub lacks.
        /// </summary>
        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            float from = 0;
            return Make(target, duration, () => from = target.value, t => target.value = from + (endValue - from) * t);
        }

        /// <summary>Sends the target's running tweens to their end, with their callbacks; returns how many.</summary>
        public static int DOComplete(this Component target)
        {
            int count = 0;
            foreach (Tween t in DOTween.live.ToArray())
            {
                if (!t.killed && (object)t.target == target && !float.IsInfinity(t.FullDuration))
                {
                    t.Goto(t.FullDuration);
                    t.killed = true;
                    t.Finish();
                    count++;
                }
            }
            return count;
        }

        static Tweener Make(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            return DOTween.Add(new Tweener(target, duration, begin, apply));
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y) + (b.z - a.z) * (b.z - a.z));
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            return new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, t), CatmullRom(p0.y, p1.y, p2.y, p3.y, t), CatmullRom(p0.z, p1.z, p2.z, p3.z, t));
        }

        static float CatmullRom(float p0, float p1, float p2, float p3, float t)
        {
            return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t * t + (3 * p1 - p0 - 3 * p2 + p3) * t * t * t);
        }

        // Euler angles in degrees, applied Z, then X, then Y, as the engine does.
        static Quaternion Euler(Vector3 e)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(e.x * h), sx = Math.Sin(e.x * h), cy = Math.Cos(e.y * h), sy = Math.Sin(e.y * h), cz = Math.Cos(e.z * h), sz = Math.Sin(e.z * h);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz),
                y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz),
                w = (float)(cx * cy * cz + sx * sy * sz)
            };
        }

        // Along the shorter way; t outside 0..1 (elastic and back eases) overshoots.
        static Quaternion Nlerp(Quaternion a, Quaternion b, float t)
        {
            if (a.x == 0 && a.y == 0 && a.z == 0 && a.w == 0)
            {
                a.w = 1;
            }
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            float x = a.x + (sign * b.x - a.x) * t, y = a.y + (sign * b.y - a.y) * t, z = a.z + (sign * b.z - a.z) * t, w = a.w + (sign * b.w - a.w) * t;
            float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            return new Quaternion { x = x / n, y = y / n, z = z / n, w = w / n };
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops for ever; each loop restarts from the start.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.duration, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.duration += interval;
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Tweens play as soon as they are made; Play goes on with a paused one; a killed one
        /// stays killed.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            t.paused = false;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.paused = true;
            return t;
        }

        /// <summary>
        /// The tween stops where it is and is dropped on the next update; the real Kill also takes
        /// an optional complete argument, which this stub lacks.
        /// </summary>
        public static void Kill(this Tween t)
        {
            t.killed = true;
        }
    }
}

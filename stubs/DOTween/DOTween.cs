// Stand-in for the DOTween tweening library (DG.Tweening): a small tween engine that moves values
// over the engine's frames and calls the completion callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Carried by a hidden object kept across scenes: advances the live tweens every frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Every live tween advances here by scaled frame time; the real DOTween can also update in
        /// late or fixed update or on unscaled time, with its own time scale, and this stub offers
        /// none of that.
        /// </summary>
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only the eases the game uses; the real DOTween Ease has many more members, so these numeric
    /// values do not match its ones.
    /// </summary>
    public enum Ease { Linear, InOutQuad, InBack, OutBack, InBounce, InOutBounce, OutElastic, InOutElastic }

    /// <summary>
    /// The real PathType also has Linear, and the real PathMode also has Ignore, TopDown2D and
    /// Sidescroller2D; this stub's DOPath reads neither argument.
    /// </summary>
    public enum PathType { CatmullRom }

    public enum PathMode { Full3D }

    public static class DOTween
    {
        internal static readonly List<Tween> live = new List<Tween>();
        static DOTweenComponent driver;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(new Tweener(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t)));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return Add(new Tweener(null, duration, () => from = getter(), t => setter((int)Math.Round(from + (endValue - from) * t))));
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            // The driver goes with everything else when the engine is reset; its tweens go with it.
            if (driver == null)
            {
                live.Clear();
                GameObject go = new GameObject();
                go.name = "[DOTween]";
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            live.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in live.ToArray())
            {
                if (t.killed || t.paused)
                {
                    continue;
                }
                if (t.TargetDestroyed)
                {
                    t.killed = true;
                    continue;
                }
                t.elapsed += deltaTime;
                t.Goto(Math.Min(t.elapsed, t.FullDuration));
                if (t.elapsed >= t.FullDuration)
                {
                    t.killed = true;
                    t.Finish();
                }
            }
            live.RemoveAll(t => t.killed);
        }
    }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal int loops = 1, loop = -1;
        /// <summary>
        /// Linear until SetEase is called, unlike the real DOTween, whose default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool started, done, killed, paused;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        // A tween made on an engine object that has since been destroyed.
        internal bool TargetDestroyed
        {
            get { return (object)target != null && target == null; }
        }

        /// <summary>Shows the tween as it is <paramref name="time"/> seconds after it was made (delay included).</summary>
        internal void Goto(float time)
        {
            if (time < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            float t = time - delay;
            int l = loops < 0 ? 0 : loops - 1;
            float fraction = 1;
            if (duration > 0 && (loops < 0 || t < duration * loops))
            {
                l = (int)(t / duration);
                fraction = (t - l * duration) / duration;
            }
            Render(l, fraction);
        }

        internal void Finish()
        {
            done = true;
            if (onComplete == null)
            {
                return;
            }
            try
            {
                onComplete();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal abstract void Startup();

        internal abstract void Render(int loop, float fraction);
    }

    public class Tweener : Tween
    {
        readonly Action begin;
        readonly Action<float> apply;

        /// <param name="begin">reads the start value when the tween starts</param>
        /// <param name="apply">sets the value for an eased fraction (0 at the start, 1 at the end)</param>
        internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        internal override void Startup()
        {
            begin();
        }

        internal override void Render(int loop, float fraction)
        {
            apply(Easing.Evaluate(ease, fraction));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal void Add(float at, Tween tween)
        {
            DOTween.live.Remove(tween);
            items.Add(new KeyValuePair<float, Tween>(at, tween));
            duration = Math.Max(duration, at + tween.FullDuration);
        }

        internal override void Startup()
        {
        }

        internal override void Render(int l, float fraction)
        {
            if (l != loop)
            {
                // A new loop: what the last one left is ended first, then every step runs again.
                if (loop >= 0)
                {
                    RenderAt(float.MaxValue);
                }
                foreach (var item in items)
                {
                    item.Value.done = false;
                }
                loop = l;
            }
            RenderAt(fraction * duration);
        }

        void RenderAt(float time)
        {
            foreach (var item in items)
            {
                Tween t = item.Value;
                if (t.done || t.killed || time < item.Key)
                {
                    continue;
                }
                if (t.TargetDestroyed)
                {
                    t.killed = true;
                    continue;
                }
                t.Goto(Math.Min(time - item.Key, t.FullDuration));
                if (time - item.Key >= t.FullDuration)
                {
                    t.Finish();
                }
            }
        }
    }

    static class Easing
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.InBack:
                    return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((Back + 1) * t + Back) + 1;
                case Ease.InBounce:
                    return 1 - Bounce(1 - t);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
                case Ease.OutElastic:
                    if (t <= 0 || t >= 1)
                    {
                        return t;
                    }
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
                case Ease.InOutElastic:
                    if (t <= 0 || t >= 1)
                    {
                        return t;
                    }
                    double s = Math.Sin((20 * t - 11.125) * (2 * Math.PI / 4.5));
                    return (float)(t < 0.5f ? -Math.Pow(2, 20 * t - 10) * s / 2 : Math.Pow(2, -20 * t + 10) * s / 2 + 1);
                default:
                    return t;
            }
        }

        // Bounces into 1: the ball lands at t = 1.
        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d)
            {
                return n * t * t;
            }
            if (t < 2 / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}

// Stand-in for the Unity engine: coroutines and what they may yield (null, WaitForSeconds,
// WaitForEndOfFrame, an AsyncOperation, a nested IEnumerator or a Coroutine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A scene load: reaches progress 0.9 on the frame after it starts, then loads at the end of
    /// a frame once allowSceneActivation is set.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;

        public bool isDone { get; internal set; }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        int waitFrame;
        bool waitInFrame, waitAtEnd;
        double resumeAt;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>Runs the routine up to its first yield, as StartCoroutine does.</summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            all.Add(co);
            co.Step();
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in all)
                if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        void Step()
        {
            while (!done)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    done = true;
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                var nested = e.Current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                wait = e.Current;
                waitFrame = Engine.frame;
                waitInFrame = Engine.inFrame;
                waitAtEnd = Engine.endOfFrame;
                var seconds = wait as WaitForSeconds;
                // The wait runs on the host's clock, which Engine moves on by a fixed 0.02 per
                // frame, so WaitForSeconds(0.1) resumes on the fifth frame after the yield; Unity
                // measures it against scaled game time.
                if (seconds != null) resumeAt = Engine.now + seconds.seconds;
                return;
            }
        }

        bool Ready(bool endPhase)
        {
            if (wait is WaitForEndOfFrame) return endPhase && (Engine.frame > waitFrame || (waitInFrame && !waitAtEnd));
            if (endPhase) return false;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (Engine.frame <= waitFrame) return false;
            return !(wait is WaitForSeconds) || Engine.now >= resumeAt - 1e-6;
        }

        internal static void Resume(bool endPhase)
        {
            foreach (Coroutine co in all.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (co.Ready(endPhase)) co.Step();
            }
            all.RemoveAll(co => co.done);
        }
    }
}

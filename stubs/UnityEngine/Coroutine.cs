// Stand-in of Unity's engine: coroutines and the yield instructions the frame loop understands.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;

        public bool isDone { get { return m_isDone; } }
        /// <summary>
        /// Jumps from 0 to 1 when the load is done; Unity's reports values in between while a level
        /// loads.
        /// </summary>
        public float progress { get { return m_isDone ? 1f : 0f; } }
        /// <summary>
        /// Stored only: queued levels load in the order requested, not by priority as in Unity.
        /// </summary>
        public int priority { get; set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, Frame, Seconds, Fixed, EndOfFrame, Routine, Until }

        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_done;
        internal Wait m_wait;
        internal float m_resumeTime;
        internal int m_frame;
        internal Func<bool> m_until;
        internal List<Coroutine> m_waiters;

        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> s_running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_gameObject != null && !owner.m_gameObject.m_isAsset && !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_owner = owner;
            c.m_routine = routine;
            c.m_methodName = methodName;
            s_running.Add(c);
            Resume(c);
            return c;
        }

        // Runs the routine up to its next yield and records what it waits for.
        internal static void Resume(Coroutine c)
        {
            while (!c.m_done)
            {
                c.m_wait = Coroutine.Wait.None;
                if (c.m_owner.m_destroyed) { Finish(c); return; }
                bool more;
                try
                {
                    more = c.m_routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (c.m_done) return;
                if (!more) { Finish(c); return; }
                object y = c.m_routine.Current;
                c.m_frame = EngineLoop.s_frameCount;
                if (y is WaitForSeconds)
                {
                    c.m_wait = Coroutine.Wait.Seconds;
                    c.m_resumeTime = Time.time + ((WaitForSeconds)y).m_seconds;
                }
                else if (y is WaitForFixedUpdate) c.m_wait = Coroutine.Wait.Fixed;
                else if (y is WaitForEndOfFrame) c.m_wait = Coroutine.Wait.EndOfFrame;
                else if (y is Coroutine)
                {
                    Coroutine inner = (Coroutine)y;
                    if (inner.m_done) c.m_wait = Coroutine.Wait.Frame;
                    else
                    {
                        c.m_wait = Coroutine.Wait.Routine;
                        if (inner.m_waiters == null) inner.m_waiters = new List<Coroutine>();
                        inner.m_waiters.Add(c);
                    }
                }
                else if (y is IEnumerator)
                {
                    Coroutine inner = new Coroutine();
                    inner.m_owner = c.m_owner;
                    inner.m_routine = (IEnumerator)y;
                    s_running.Add(inner);
                    inner.m_waiters = new List<Coroutine> { c };
                    c.m_wait = Coroutine.Wait.Routine;
                    Resume(inner);
                    return;
                }
                else if (y is WWW)
                {
                    WWW www = (WWW)y;
                    c.m_wait = Coroutine.Wait.Until;
                    c.m_until = () => www.isDone;
                }
                else if (y is AsyncOperation)
                {
                    AsyncOperation op = (AsyncOperation)y;
                    c.m_wait = Coroutine.Wait.Until;
                    c.m_until = () => op.isDone;
                }
                else c.m_wait = Coroutine.Wait.Frame;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            c.m_wait = Coroutine.Wait.None;
            s_running.Remove(c);
            List<Coroutine> waiters = c.m_waiters;
            c.m_waiters = null;
            if (waiters == null) return;
            foreach (Coroutine w in waiters)
                if (!w.m_done && w.m_wait == Coroutine.Wait.Routine) Resume(w);
        }

        internal static void Kill(Coroutine c)
        {
            if (c.m_done) return;
            c.m_done = true;
            s_running.Remove(c);
        }

        // Resumes every coroutine whose wait of this kind is over.
        internal static void Run(Coroutine.Wait phase)
        {
            foreach (Coroutine c in s_running.ToArray())
            {
                if (c.m_done || c.m_wait == Coroutine.Wait.None) continue;
                bool due;
                switch (c.m_wait)
                {
                    case Coroutine.Wait.Frame: due = phase == Coroutine.Wait.Frame && c.m_frame < EngineLoop.s_frameCount; break;
                    case Coroutine.Wait.Seconds: due = phase == Coroutine.Wait.Frame && c.m_frame < EngineLoop.s_frameCount && Time.time >= c.m_resumeTime; break;
                    case Coroutine.Wait.Until: due = phase == Coroutine.Wait.Frame && c.m_until(); break;
                    case Coroutine.Wait.Fixed: due = phase == Coroutine.Wait.Fixed; break;
                    case Coroutine.Wait.EndOfFrame: due = phase == Coroutine.Wait.EndOfFrame; break;
                    default: due = false; break;
                }
                if (due) Resume(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_running.ToArray())
                if (c.m_owner == (object)owner && c.m_methodName == methodName) Kill(c);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_running.ToArray())
                if (c.m_owner == (object)owner && c.m_routine == routine) Kill(c);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.m_owner == (object)owner) Kill(routine);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_running.ToArray())
                if (c.m_owner == (object)owner) Kill(c);
        }
    }
}

// Stand-in of Unity's engine: Animation, AnimationState, AnimationClip, AnimationEvent, AnimationCurve.
// Clips are missing art: a state plays over its clip's length on the frame loop, sending the clip's
// events as it passes them; a blank clip is 0 s long.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        float m_length;
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public float length { get { return m_length; } set { m_length = value; } }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get { return m_events.ToArray(); } }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
    }

    /// <summary>A clip's event: at its time the playing animation sends the function, with the string, to its object.</summary>
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public string stringParameter { get; set; }
    }

    public sealed class AnimationState
    {
        internal readonly Animation m_owner;
        internal readonly AnimationClip m_clip;
        internal float m_startTime;
        internal bool m_playing;
        // How far into the clip its events have been sent (below 0 until its first frame).
        internal float m_eventsSentTo = -1f;

        internal AnimationState(Animation owner, string name, AnimationClip clip)
        {
            m_owner = owner;
            m_clip = clip;
            this.name = name;
            speed = 1f;
            weight = 1f;
            enabled = true;
            wrapMode = clip.wrapMode;
        }

        public string name { get; set; }
        public AnimationClip clip { get { return m_clip; } }
        public float length { get { return m_clip.length; } }
        public float speed { get; set; }
        public float weight { get; set; }
        public bool enabled { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }

        public float time
        {
            get { return m_playing ? (Time.time - m_startTime) * speed : 0f; }
            set { m_startTime = Time.time - (speed == 0f ? 0f : value / speed); }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : (m_playing ? 1f : 0f); }
            set { time = value * length; }
        }

        internal bool Running
        {
            get
            {
                if (!m_playing) return false;
                WrapMode mode = wrapMode == WrapMode.Default ? m_owner.wrapMode : wrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
                return time < length;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        // Each copy plays on states of its own (made from the clips it copies).
        [NonSerialized] readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        AnimationClip m_clip;
        bool m_playAutomatically = true;
        WrapMode m_wrapMode;

        public AnimationClip clip { get { return m_clip; } set { m_clip = value; } }
        public WrapMode wrapMode { get { return m_wrapMode; } set { m_wrapMode = value; } }
        public AnimationCullingType cullingType { get; set; }

        public AnimationState this[string name] { get { return State(name); } }

        // On an object made from a missing prefab every asked clip is there, blank (0 s long).
        AnimationState State(string name)
        {
            AnimationState s;
            if (!m_states.TryGetValue(name, out s))
            {
                AnimationClip added = m_clips.Find(c => c.name == name);
                if (added != null) m_states[name] = s = new AnimationState(this, name, added);
            }
            if (s == null && gameObject != null && gameObject.m_placeholder)
            {
                AnimationClip blank = new AnimationClip();
                blank.name = name;
                m_states[name] = s = new AnimationState(this, name, blank);
            }
            return s;
        }

        public bool isPlaying { get { foreach (AnimationState s in m_states.Values) if (s.Running) return true; return false; } }

        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.Running; }

        public bool Play() { return m_clip != null && Play(m_clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState other in m_states.Values)
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) other.m_playing = false;
            s.m_playing = true;
            s.m_startTime = Time.time;
            s.m_eventsSentTo = -1f;
            return true;
        }
        // The clips added to the animation, kept (and copied with it) as Unity serializes them.
        readonly List<AnimationClip> m_clips = new List<AnimationClip>();
        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_clips.Add(clip);
            m_states[newName] = new AnimationState(this, newName, clip);
        }
        // Each frame (the engine loop's update) a playing clip sends the events it has passed since
        // the last, up to its end.
        internal void SendEvents()
        {
            foreach (AnimationState s in new List<AnimationState>(m_states.Values))
            {
                if (!s.m_playing) continue;
                float to = Math.Min(s.time, s.length);
                foreach (AnimationEvent evt in s.m_clip.events)
                    if (s.m_playing && evt.time > s.m_eventsSentTo && evt.time <= to)
                        gameObject.SendMessage(evt.functionName, evt.stringParameter, SendMessageOptions.DontRequireReceiver);
                s.m_eventsSentTo = to;
            }
        }

        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation, float targetWeight, float fadeLength) { }

        public void Stop() { foreach (AnimationState s in m_states.Values) s.m_playing = false; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.m_playing = false; }
        public void Sample() { }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_states.Values).GetEnumerator(); }
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        internal AnimationCurve() : this(new Keyframe[0]) { }

        /// <summary>Between two keys the curve eases out of one and into the next (flat tangents, as a
        /// key made from a time and a value has); outside the keys it holds the end values.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, h = t * t * (3f - 2f * t);
                return a.value + (b.value - a.value) * h;
            }
            return last.value;
        }
    }
}

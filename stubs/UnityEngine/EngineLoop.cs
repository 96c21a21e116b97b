// Stand-in of Unity's engine: the frame loop the host (stubs/Player, the tests) drives, one Step() per frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// The host's entry to the engine. Step() runs one frame: Start for new behaviours, FixedUpdate
    /// steps, Update, coroutines, Invoke, LateUpdate, end-of-frame coroutines, destruction and level
    /// loading. SceneLoaded makes a newly loaded level's start objects (scenes are not written).
    /// </summary>
    public static class EngineLoop
    {
        internal static int s_frameCount;
        internal static float s_time;
        internal static float s_deltaTime;
        internal static float s_unscaledDeltaTime;
        internal static float s_unscaledTime;
        internal static float s_fixedTime;
        internal static float s_levelLoadTime;
        internal static float s_timeScale = 1f;
        internal static float s_fixedDeltaTime = 0.02f;
        internal static bool s_inFixedStep;
        internal static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static float s_fixedAccumulator;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<LevelLoad> s_levelLoads = new List<LevelLoad>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static bool s_quitRequested;
        static bool s_quitSent;

        /// <summary>Seconds of game time one Step() advances by default.</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Called after a level load with the level's name, to make its start objects.</summary>
        public static Action<string> SceneLoaded;

        /// <summary>The device kind Application.platform reports (default: the desktop editor).</summary>
        public static RuntimePlatform Platform = RuntimePlatform.WindowsEditor;

        /// <summary>Where Application.persistentDataPath points (PlayerPrefs and the game's files live there).</summary>
        public static string PersistentDataPath
        {
            get { return Application.persistentDataPath; }
            set { Application.SetPersistentDataPath(value); }
        }

        /// <summary>True once Application.Quit was called.</summary>
        public static bool QuitRequested { get { return s_quitRequested; } }

        public static void Step() { Step(FrameTime); }

        public static void Step(float deltaSeconds)
        {
            s_frameCount++;
            s_unscaledDeltaTime = deltaSeconds;
            s_unscaledTime += deltaSeconds;
            // Game time advances by the delta the host passes in, not by the wall clock as in
            // Unity, so timing depends only on the host's calls to Step.
            s_deltaTime = deltaSeconds * s_timeScale;
            s_time += s_deltaTime;

            RunStarts();
            if (s_fixedDeltaTime > 0f)
            {
                s_fixedAccumulator += s_deltaTime;
                float dt = s_deltaTime;
                int steps = 0;
                // At most 20 fixed steps run per frame, and any excess stays in the accumulator
                // for later frames; Unity instead limits a frame's time through
                // Time.maximumDeltaTime.
                while (s_fixedAccumulator >= s_fixedDeltaTime && steps++ < 20)
                {
                    s_fixedAccumulator -= s_fixedDeltaTime;
                    s_fixedTime += s_fixedDeltaTime;
                    s_inFixedStep = true;
                    s_deltaTime = s_fixedDeltaTime;
                    Broadcast("FixedUpdate", true);
                    Coroutines.Run(Coroutine.Wait.Fixed);
                    s_inFixedStep = false;
                }
                s_deltaTime = dt;
            }
            Broadcast("Update", true);
            Coroutines.Run(Coroutine.Wait.Frame);
            RunInvokes();
            Broadcast("LateUpdate", true);
            Coroutines.Run(Coroutine.Wait.EndOfFrame);
            RunDestroys();
            RunLevelLoads();
            // Only sends OnApplicationQuit and saves PlayerPrefs, once; Step keeps working
            // afterwards, so the host must watch QuitRequested, whereas Unity ends the player.
            if (s_quitRequested && !s_quitSent) SendQuit();
        }

        /// <summary>Sends OnApplicationPause(paused) to every active script, as a device does.</summary>
        public static void Pause(bool paused)
        {
            foreach (Behaviour b in Behaviours(false)) Messages.Call(b, "OnApplicationPause", paused);
        }

        /// <summary>Ends everything and starts again from frame 0 (the tests use it between runs).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (go.m_transform.m_parent == null) ObjectModel.DestroyNow(go);
            s_objects.Clear();
            s_destroyQueue.Clear();
            s_levelLoads.Clear();
            s_invokes.Clear();
            Coroutines.s_running.Clear();
            s_frameCount = 0;
            s_time = s_deltaTime = s_unscaledDeltaTime = s_unscaledTime = s_fixedTime = s_levelLoadTime = s_fixedAccumulator = 0f;
            s_timeScale = 1f;
            s_fixedDeltaTime = 0.02f;
            s_quitRequested = s_quitSent = false;
            Application.s_loadedLevelName = "";
            s_levelNames.RemoveRange(1, s_levelNames.Count - 1);
        }

        internal static void RequestQuit() { s_quitRequested = true; }

        static void SendQuit()
        {
            s_quitSent = true;
            foreach (Behaviour b in Behaviours(false)) Messages.Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        internal static void Register(GameObject go) { s_objects.Add(go); }
        internal static void Unregister(GameObject go) { s_objects.Remove(go); }
        internal static GameObject[] SceneObjects() { return s_objects.ToArray(); }

        static List<Behaviour> Behaviours(bool startedOnly)
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in s_objects.ToArray())
                foreach (Component c in go.m_components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.m_onEnableCalled && (!startedOnly || b.m_started)) list.Add(b);
                }
            return list;
        }

        static void RunStarts()
        {
            foreach (Behaviour b in Behaviours(false))
            {
                if (b.m_started || !b.m_onEnableCalled) continue;
                b.m_started = true;
                Messages.Call(b, "Start");
            }
        }

        static void Broadcast(string message, bool startedOnly)
        {
            foreach (Behaviour b in Behaviours(startedOnly))
            {
                if (!b.m_onEnableCalled || b.m_destroyed) continue;
                if (b is Animation && message == "Update") ((Animation)b).SendEvents();
                else Messages.Call(b, message);
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, s_time + delay));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in s_destroyQueue.ToArray())
            {
                if (d.Value > s_time) continue;
                s_destroyQueue.Remove(d);
                ObjectModel.DestroyNow(d.Key);
            }
        }

        // ---- Invoke ----

        sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            s_invokes.Add(new InvokeEntry { owner = owner, method = method, due = s_time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_invokes.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (e.due > s_time || !s_invokes.Contains(e)) continue;
                if (e.owner.m_destroyed) { s_invokes.Remove(e); continue; }
                if (e.rate > 0f) e.due += e.rate;
                else s_invokes.Remove(e);
                if (e.owner.m_gameObject.activeInHierarchy) Messages.Call(e.owner, e.method, null);
            }
        }

        // ---- Levels ----

        sealed class LevelLoad
        {
            public string name;
            public bool additive;
            public AsyncOperation operation;
        }

        internal static AsyncOperation QueueLevel(string name, bool additive)
        {
            LevelLoad load = new LevelLoad { name = name, additive = additive, operation = new AsyncOperation() };
            s_levelLoads.Add(load);
            return load.operation;
        }

        static readonly List<string> s_levelNames = new List<string> { "" };

        // Levels have no build list here: the first scene is 0, the others number in the order first loaded.
        internal static int LevelIndex(string name)
        {
            int i = s_levelNames.IndexOf(name);
            if (i < 0) { s_levelNames.Add(name); i = s_levelNames.Count - 1; }
            return i;
        }

        static void RunLevelLoads()
        {
            while (s_levelLoads.Count > 0)
            {
                LevelLoad load = s_levelLoads[0];
                s_levelLoads.RemoveAt(0);
                if (!load.additive)
                {
                    foreach (GameObject go in s_objects.ToArray())
                        if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) ObjectModel.DestroyNow(go);
                    Application.s_loadedLevelName = load.name;
                    s_levelLoadTime = s_time;
                }
                if (SceneLoaded != null) SceneLoaded(load.name);
                if (!load.additive)
                {
                    int level = LevelIndex(load.name);
                    foreach (Behaviour b in Behaviours(false)) Messages.Call(b, "OnLevelWasLoaded", level);
                }
                // The load completes at the end of the first Step that runs after the request, so
                // isDone goes straight to true; Unity spreads an asynchronous load over several
                // frames.
                load.operation.m_isDone = true;
            }
        }
    }
}

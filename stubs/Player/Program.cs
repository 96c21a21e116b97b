// Stand-in of Unity's player (the host): sets up the engine stand-in, makes the first scene's start
// object holding RootScript and runs frames until the game quits or the frame limit is reached.
// The user's taps (--tap), typing (--type) and keys (--key) are played in turn, each once its object shows, taps
// through NGUI's event path; in place of a screen it prints the screens that come up and their texts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

static class Program
{
    const string Usage = "usage: Player [--frames N] [--fast] [--platform WindowsEditor|Android|IPhonePlayer|...] [--data DIR] [--tap [SCREEN/]OBJECT[#N]]... [--type INPUT=TEXT]... [--key KEY]...";
    // A user's pace: the next tap or typing waits until no screen has come or gone for this many
    // frames and seconds (and as long after the last step), or at most the longer wait below.
    const int SettleFrames = 30;
    const double SettleSeconds = 1.0;
    const int MostWaitFrames = 300;
    const double MostWaitSeconds = 10.0;
    // The screens are looked at every few frames; a screen's texts are printed once it has shown
    // for this many frames.
    const int LookEvery = 5;
    const int ShowFrames = 10;
    const int MostTextChars = 300;
    const int MostTapsAgain = 3;

    static int Main(string[] args)
    {
        int frames = int.MaxValue;
        bool fast = false;
        // Each the user's step in turn: a tap ("NAME" or "NAME#N"), typing ("=NAME=TEXT") or a key ("!Escape", the back key).
        List<string> steps = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            string next = i + 1 < args.Length ? args[i + 1] : null;
            switch (args[i])
            {
                case "--frames": frames = int.Parse(next); i++; break;
                case "--fast": fast = true; break;
                case "--platform": EngineLoop.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), next); i++; break;
                case "--data": EngineLoop.PersistentDataPath = next; i++; break;
                case "--tap": steps.Add(next); i++; break;
                case "--key": steps.Add("!" + next); i++; break;
                case "--type":
                    if (next == null || next.IndexOf('=') <= 0) { Console.Error.WriteLine(Usage); return 2; }
                    steps.Add("=" + next); i++; break;
                default: Console.Error.WriteLine(Usage); return 2;
            }
        }

        // The start class is the game's own; it is found by name so that the host builds without it.
        Type rootType = Type.GetType("RootScript, Assembly-CSharp");
        if (rootType == null)
        {
            Console.Error.WriteLine("RootScript is not in Assembly-CSharp");
            return 1;
        }

        // A loaded level brings its start object again unless the kept one lives on.
        EngineLoop.SceneLoaded = delegate(string level) { MakeStartObject(rootType); };
        MakeStartObject(rootType);

        Stopwatch clock = Stopwatch.StartNew();
        Screens screens = new Screens();
        int lastStepFrame = -SettleFrames;
        double lastStepTime = 0;
        GameObject stepped = null;
        // A tap after which neither the next step's object nor another screen comes while the
        // tapped one still shows (a button not ready yet) is made again, as a user taps again.
        string tapped = null;
        GameObject tappedObject = null;
        HashSet<GameObject> screensAtTap = null;
        int again = 0;
        for (int frame = 0; frame < frames && !EngineLoop.QuitRequested; frame++)
        {
            EngineLoop.Step();
            if (frame % LookEvery == 0) screens.Look(frame, clock.Elapsed.TotalSeconds);
            if (stepped != null && frame - lastStepFrame >= SettleFrames)
            {
                // A step shows the screens whose texts it changed, else (bringing no screen) the screen it was made on again.
                if (!screens.PrintChanged() && !screens.PrintedSince(lastStepFrame)) screens.PrintHolder(stepped);
                stepped = null;
            }
            double now = clock.Elapsed.TotalSeconds;
            // A step looks at the screens in its own frame (a screen that has just come is waited
            // for), and a tap waits while the game holds the user's input off.
            bool ready = steps.Count > 0 && frame - lastStepFrame >= SettleFrames && Ready(screens, frame, now, lastStepFrame, lastStepTime);
            if (ready && frame % LookEvery != 0)
            {
                screens.Look(frame, now);
                ready = Ready(screens, frame, now, lastStepFrame, lastStepTime);
            }
            bool tapStep = steps.Count > 0 && !steps[0].StartsWith("!") && !steps[0].StartsWith("=");
            if (ready && (UICamera.InputOn() || !tapStep && tapped == null))
            {
                GameObject done = Play(steps[0]);
                if (done == null && tapped != null && again < MostTapsAgain && tappedObject != null && tappedObject.activeInHierarchy
                    && !screens.CameSince(screensAtTap))
                {
                    Console.WriteLine("Player: tap " + tapped + " was not taken; again");
                    done = Play(tapped);
                    if (done != null) steps.Insert(0, tapped);
                    again++;
                }
                else if (done != null) again = 0;
                if (done != null)
                {
                    bool tap = !steps[0].StartsWith("!") && !steps[0].StartsWith("=");
                    tapped = tap ? steps[0] : null;
                    tappedObject = tap ? done : null;
                    screensAtTap = screens.Shown();
                    steps.RemoveAt(0);
                    stepped = done;
                    lastStepFrame = frame;
                    lastStepTime = now;
                    screens.Changed(frame, now);
                }
            }
            if (!fast)
            {
                int wait = (int)((frame + 1) * EngineLoop.FrameTime * 1000f - clock.ElapsedMilliseconds);
                if (wait > 0) Thread.Sleep(wait);
            }
        }
        if (!EngineLoop.QuitRequested)
        {
            Application.Quit();
            EngineLoop.Step();
        }
        Console.Out.Flush();
        return 0;
    }

    /// <summary>
    /// Whether the screens have settled for the next step; past the longer wait it waits only for the
    /// last screen to have come a moment ago (a screen that came at a fight's end), and past three
    /// times that for nothing.
    /// </summary>
    static bool Ready(Screens screens, int frame, double now, int lastStepFrame, double lastStepTime)
    {
        return screens.Settled(frame, now) || frame - lastStepFrame >= MostWaitFrames && now - lastStepTime >= MostWaitSeconds
            && (screens.Quiet(frame) || frame - lastStepFrame >= 3 * MostWaitFrames && now - lastStepTime >= 3 * MostWaitSeconds);
    }

    static void MakeStartObject(Type rootType)
    {
        if (UnityEngine.Object.FindObjectOfType(rootType) != null) return;
        new GameObject(rootType.Name).AddComponent(rootType);
    }

    /// <summary>Plays the step if its object shows; returns that object, null while it does not.</summary>
    static GameObject Play(string step)
    {
        if (step.StartsWith("!"))
        {
            foreach (GameObject go in Shown())
            {
                Console.WriteLine("Player: key " + step.Substring(1));
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), step.Substring(1)));
                return go;
            }
            return null;
        }
        if (step.StartsWith("="))
        {
            int eq = step.IndexOf('=', 1);
            string name = step.Substring(1, eq - 1), text = step.Substring(eq + 1);
            foreach (GameObject go in Shown())
            {
                UIInput[] inputs = go.name == name ? go.GetComponents<UIInput>() : new UIInput[0];
                if (inputs.Length == 0) continue;
                UIInput input = inputs[0];
                Console.WriteLine("Player: type " + name + "=" + text);
                input.text = text;
                return go;
            }
            return null;
        }
        int hash = step.LastIndexOf('#');
        int nth = 1;
        string tapName = step;
        if (hash > 0 && int.TryParse(step.Substring(hash + 1), out nth)) tapName = step.Substring(0, hash);
        else nth = 1;
        // "SCREEN/NAME": within the first shown object named SCREEN.
        List<GameObject> within = Shown();
        int slash = tapName.LastIndexOf('/');
        if (slash > 0)
        {
            GameObject scope = within.Find(go => go.name == tapName.Substring(0, slash));
            if (scope == null) return null;
            within = new List<GameObject>();
            AddShown(scope.transform, within);
            tapName = tapName.Substring(slash + 1);
        }
        List<GameObject> found = Tappable(tapName, within);
        if (found.Count < nth) return null;
        Console.WriteLine("Player: tap " + step);
        UICamera.Click(found[nth - 1]);
        return found[nth - 1];
    }

    /// <summary>The shown objects of that name, else the shown buttons and checkboxes sending that handler.</summary>
    static List<GameObject> Tappable(string name, List<GameObject> within)
    {
        List<GameObject> named = new List<GameObject>(), sending = new List<GameObject>();
        foreach (GameObject go in within)
        {
            if (go.name == name) named.Add(go);
            foreach (UIButtonMessage message in go.GetComponents<UIButtonMessage>())
                if (message.functionName == name) { sending.Add(go); break; }
            foreach (UICheckbox box in go.GetComponents<UICheckbox>())
                if (box.functionName == name) { sending.Add(go); break; }
        }
        return named.Count > 0 ? named : sending;
    }

    /// <summary>Every shown object, in hierarchy order (each root as it was made, then its children in order).</summary>
    static List<GameObject> Shown()
    {
        List<GameObject> shown = new List<GameObject>();
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) AddShown(t, shown);
        return shown;
    }

    static void AddShown(Transform t, List<GameObject> into)
    {
        if (!t.gameObject.activeInHierarchy) return;
        into.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) AddShown(t.GetChild(i), into);
    }

    /// <summary>
    /// What a user sees: the shown screens (objects holding a panel, a game screen opened from its
    /// prefab path, or a game's UIPanel_ class), each printed with its shown labels' texts and
    /// checked boxes once it has settled, again whenever it comes up anew, and again when a step
    /// has changed its texts (a message replacing another in the same panel).
    /// </summary>
    sealed class Screens
    {
        readonly Dictionary<GameObject, int> shownSince = new Dictionary<GameObject, int>();
        // The printed screens, with the texts last printed.
        readonly Dictionary<GameObject, string> printed = new Dictionary<GameObject, string>();
        int lastPrint = -1, lastChange;
        double lastChangeTime;

        public void Changed(int frame, double time)
        {
            lastChange = frame;
            lastChangeTime = time;
        }

        public bool Settled(int frame, double time)
        {
            return frame - lastChange >= SettleFrames && time - lastChangeTime >= SettleSeconds;
        }

        public void Look(int frame, double time)
        {
            HashSet<GameObject> now = new HashSet<GameObject>();
            foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
                if (IsScreenType(b.GetType()) || (b is UIPanel && IsScreen(b.gameObject))) now.Add(b.gameObject);
            foreach (GameObject go in new List<GameObject>(shownSince.Keys))
                if (!now.Contains(go)) { shownSince.Remove(go); printed.Remove(go); Changed(frame, time); }
            foreach (GameObject go in now)
            {
                if (!shownSince.ContainsKey(go)) { shownSince[go] = frame; Changed(frame, time); }
                else if (!printed.ContainsKey(go) && frame - shownSince[go] >= ShowFrames)
                {
                    Print(go);
                    lastPrint = frame;
                }
            }
        }

        public bool PrintedSince(int frame) { return lastPrint >= frame; }

        /// <summary>
        /// Prints again each shown printed screen whose texts have changed (a clock's ticking, such
        /// as the stamina's next point or a season's time left, is no change); tells whether it printed one.
        /// </summary>
        public bool PrintChanged()
        {
            bool any = false;
            foreach (GameObject go in new List<GameObject>(printed.Keys))
                if (shownSince.ContainsKey(go) && go.activeInHierarchy && Clockless(Texts(go)) != Clockless(printed[go])) { Print(go); any = true; }
            return any;
        }

        static string Clockless(string texts)
        {
            return Regex.Replace(texts, @"\d+(:\d\d)+|\b\d+[dhms]\b", ":");
        }

        public bool Quiet(int frame) { return frame - lastChange >= SettleFrames; }

        public HashSet<GameObject> Shown() { return new HashSet<GameObject>(shownSince.Keys); }

        public bool CameSince(HashSet<GameObject> before)
        {
            foreach (GameObject go in shownSince.Keys)
                if (!before.Contains(go)) return true;
            return false;
        }

        public void PrintHolder(GameObject go)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && IsScreen(t.gameObject)) { Print(t.gameObject); return; }
        }

        // A game's screen, or a panel that is no part of one.
        static bool IsScreen(GameObject go)
        {
            if (IsGameScreen(go)) return true;
            if (go.GetComponents<UIPanel>().Length == 0) return false;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
                if (IsGameScreen(t.gameObject)) return false;
            return true;
        }

        static readonly Dictionary<Type, bool> screenTypes = new Dictionary<Type, bool>();

        static bool IsGameScreen(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                if (IsScreenType(b.GetType())) return true;
            return false;
        }

        static bool IsScreenType(Type type)
        {
            bool screen;
            if (!screenTypes.TryGetValue(type, out screen))
            {
                screen = type.Name.StartsWith("UIPanel_");
                foreach (object a in type.GetCustomAttributes(true))
                    if (a.GetType().Name == "UIPanelPrefabAttribute") screen = true;
                screenTypes[type] = screen;
            }
            return screen;
        }

        void Print(GameObject screen)
        {
            string line = Texts(screen);
            printed[screen] = line;
            Console.WriteLine("Player: shows " + screen.name + (line.Length > 0 ? ": " + line : ""));
        }

        static string Texts(GameObject screen)
        {
            StringBuilder texts = new StringBuilder();
            AddTexts(screen.transform, screen.transform, texts);
            return texts.Length > MostTextChars ? texts.ToString(0, MostTextChars) + " ..." : texts.ToString();
        }

        // The shown labels' texts and checked boxes, less those of the screens within it (printed as their own).
        static void AddTexts(Transform t, Transform screen, StringBuilder into)
        {
            if (!t.gameObject.activeInHierarchy || (t != screen && IsScreen(t.gameObject))) return;
            foreach (UILabel label in t.GetComponents<UILabel>())
            {
                // As drawn: without NGUI's colour codes, on one line.
                string text = label.enabled && label.text != null ? NGUITools.StripSymbols(label.text).Replace("\n", " ").Trim() : "";
                if (text.Length == 0) continue;
                if (into.Length > 0) into.Append(" | ");
                into.Append(text);
            }
            // A checked box shows its check: named by its object.
            foreach (UICheckbox box in t.GetComponents<UICheckbox>())
            {
                if (!box.isChecked) continue;
                if (into.Length > 0) into.Append(" | ");
                into.Append("[x] " + t.name);
            }
            for (int i = 0; i < t.childCount; i++) AddTexts(t.GetChild(i), screen, into);
        }
    }
}

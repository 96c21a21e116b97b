// Stand-in of Unity's player (the host): sets up the engine stand-in, makes the first scene's start
// object holding RootScript and runs frames until the game quits or the frame limit is reached.
// The user's taps named with --tap are played through NGUI's event path, each once its object shows.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
    const string Usage = "usage: Player [--frames N] [--fast] [--platform WindowsEditor|Android|IPhonePlayer|...] [--data DIR] [--tap OBJECT]...";

    static int Main(string[] args)
    {
        int frames = int.MaxValue;
        bool fast = false;
        List<string> taps = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            string next = i + 1 < args.Length ? args[i + 1] : null;
            switch (args[i])
            {
                case "--frames": frames = int.Parse(next); i++; break;
                case "--fast": fast = true; break;
                case "--platform": EngineLoop.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), next); i++; break;
                case "--data": EngineLoop.PersistentDataPath = next; i++; break;
                case "--tap": taps.Add(next); i++; break;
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
        for (int frame = 0; frame < frames && !EngineLoop.QuitRequested; frame++)
        {
            EngineLoop.Step();
            if (taps.Count > 0)
            {
                GameObject shown = GameObject.Find(taps[0]);
                if (shown != null)
                {
                    Console.WriteLine("Player: tap " + taps[0]);
                    taps.RemoveAt(0);
                    UICamera.Click(shown);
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

    static void MakeStartObject(Type rootType)
    {
        if (UnityEngine.Object.FindObjectOfType(rootType) != null) return;
        new GameObject(rootType.Name).AddComponent(rootType);
    }
}

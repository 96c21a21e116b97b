using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// A test's program as a fresh process starts it: a data folder of its own (PlayerPrefs with the
/// terms read), a fresh resource manager, and the game-server stand-in with the test's account that
/// SystemValue's URLs point at; disposing restores what it changed.
/// </summary>
public sealed class BootWorld : IDisposable
{
    public readonly GameServer.Server Server;
    readonly string data, oldData = EngineLoop.PersistentDataPath, oldUrl = SystemValue.server_url, oldCdn = SystemValue.cdn_url;

    public BootWorld(string name)
    {
        data = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "readTerms\ti\t1\n");
        EngineLoop.Reset();
        // A fresh process holds no tap lock: an earlier test's locks (timed on its clock) are let go.
        for (int held = 0; held < 10 && !UITouchBlocker.TryLock(); held++)
            UITouchBlocker.ForcedUnlock();
        UITouchBlocker.Unlock();
        // Nor a back key switched off by an earlier test's draw result left open.
        UndoRoot.UndoEnable = true;
        // Nor a world map page registered with an earlier resource manager.
        typeof(UIPanel_WorldMap2D).GetField("lastWorldMapPrefab", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, string.Empty);
        // Nor the mode an earlier test's level was started in.
        StartLevel_Info.Clear();
        EngineLoop.PersistentDataPath = data;
        // A fresh process's resource manager, which reads its bundles under that folder.
        new ResourceManager();
        Server = new GameServer.Server(GameWorld.FreePort());
    }

    /// <summary>
    /// Starts the server and the program (Start), then runs frames until the login ends; returns the
    /// patch screen's Patcher.
    /// </summary>
    public Patcher Login(params string[] account)
    {
        Start(account);
        EngineLoop.Step();
        Patcher patcher = UnityEngine.Object.FindObjectOfType<Patcher>();
        Assert.NotNull(patcher);
        // The Start button, hidden in the scene, shows when the login ends.
        Run(6000, () => patcher.btn_Start.activeSelf);
        return patcher;
    }

    /// <summary>
    /// Starts the server with the account's state (loaded in turn) and the program as the Player starts
    /// the first scene: the start object with RootScript, no level loaded.
    /// </summary>
    public void Start(params string[] account)
    {
        foreach (string state in account)
            Server.State.Load(state);
        Server.Start();
        SystemValue.server_url = Server.BaseUrl;
        SystemValue.cdn_url = Server.BaseUrl.TrimEnd('/');
        new GameObject("RootScript").AddComponent<RootScript>();
    }

    /// <summary>Runs frames until the condition holds; fails if it does not within the frames and the clock's bound (GameWorld.WaitFor).</summary>
    public static void Run(int frames, Func<bool> until)
    {
        Assert.True(GameWorld.WaitFor(frames, until), "not reached in " + frames + " frames");
    }

    public void Dispose()
    {
        Server.Dispose();
        EngineLoop.Reset();
        EngineLoop.PersistentDataPath = oldData;
        SystemValue.server_url = oldUrl;
        SystemValue.cdn_url = oldCdn;
        Directory.Delete(data, true);
    }
}

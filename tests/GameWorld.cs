using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// A test's world as the program joins it: a fresh engine frame loop with the game's RootScript,
/// the game-server stand-in on a free loopback port, and the crypto session the login path sets up
/// (the server's key through the game's own Auth proxy).
/// </summary>
public sealed class GameWorld : IDisposable
{
    public readonly GameServer.Server Server;

    public GameWorld()
    {
        EngineLoop.Reset();
        // A level of its own, so that the start scene's Patcher does not run beside the test.
        Application.LoadLevel("GameWorld");
        EngineLoop.Step();
        Server = new GameServer.Server(FreePort());
        Server.Start();
        WebFacade.ServiceBaseUrl = Server.BaseUrl;
        new GameObject("RootScript").AddComponent<RootScript>();
        EngineLoop.Step();
        var auth = new WebServiceFacade<Auth>();
        CryptoFacade.InitializeCrypto(auth.Service.PUB_KEY());
    }

    /// <summary>Runs a coroutine of the game on the root object, stepping frames until it ends.</summary>
    public void Run(IEnumerator routine)
    {
        bool done = false;
        RootScript.StartRootCoroutine(Wrap(routine, () => done = true));
        if (!WaitFor(2000, () => done))
            throw new TimeoutException("the coroutine did not end");
    }

    /// <summary>Steps frames, 2 ms apart, until the condition holds or the frames run out; tells whether it holds.</summary>
    public static bool RunFrames(int frames, Func<bool> until)
    {
        return RunFrames(frames, TimeSpan.Zero, until);
    }

    /// <summary>
    /// Waits for what should come: steps frames as RunFrames does, and past the frames goes on while
    /// the clock is under 50 ms a frame (30 s at least), since a busy or slow machine answers a web
    /// call or a socket later in the same frames; tells whether the condition holds.
    /// </summary>
    public static bool WaitFor(int frames, Func<bool> until)
    {
        return RunFrames(frames, TimeSpan.FromMilliseconds(Math.Max(frames * 50.0, 30000.0)), until);
    }

    static bool RunFrames(int frames, TimeSpan clockBound, Func<bool> until)
    {
        Stopwatch clock = Stopwatch.StartNew();
        for (int frame = 0; (frame < frames || clock.Elapsed < clockBound) && !until(); frame++)
        {
            EngineLoop.Step();
            Thread.Sleep(2);
        }
        return until();
    }

    static IEnumerator Wrap(IEnumerator routine, Action done)
    {
        yield return RootScript.StartRootCoroutine(routine);
        done();
    }

    /// <summary>A port that is free with the two after it (the match and chat servers), below the ephemeral range.</summary>
    public static int FreePort()
    {
        var random = new System.Random();
        while (true)
        {
            int port = random.Next(20000, 32000);
            var probes = new List<TcpListener>();
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    var probe = new TcpListener(IPAddress.Loopback, port + i);
                    probes.Add(probe);
                    probe.Start();
                }
                return port;
            }
            catch (SocketException)
            {
            }
            finally
            {
                foreach (TcpListener probe in probes)
                    probe.Stop();
            }
        }
    }

    public void Dispose()
    {
        Server.Dispose();
        EngineLoop.Reset();
    }
}

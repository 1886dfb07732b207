/*
 * Test helper: one player of the game in this process, with its own backend stand-in on free
 * loopback ports and its own prefs file, driven by the host's typed commands.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameSparksServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Player : IDisposable
{
    public readonly BackendServer Server;
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "hokm-test-" + Guid.NewGuid().ToString("N") + ".json");

    public Player(string scene = "Splash", BackendServer server = null)
    {
        if (server == null)
        {
            int[] ports = FreePorts();
            Environment.SetEnvironmentVariable("HOKM_GS", "127.0.0.1:" + ports[0]);
            Environment.SetEnvironmentVariable("HOKM_WEB", "http://127.0.0.1:" + ports[1]);
            server = new BackendServer(Environment.GetEnvironmentVariable("HOKM_GS"), Environment.GetEnvironmentVariable("HOKM_WEB"));
            server.Start();
        }
        Server = server;
        Environment.SetEnvironmentVariable("HOKM_PREFS", Prefs);
        Engine.LogSink = null;
        Host.RealSecondsPerGameSecond = 0.02;
        Host.Start(scene);
    }

    /// <summary>Two distinct free loopback ports (both held open until both are known).</summary>
    static int[] FreePorts()
    {
        TcpListener[] listeners = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
        foreach (TcpListener listener in listeners) listener.Start();
        int[] ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        foreach (TcpListener listener in listeners) listener.Stop();
        return ports;
    }

    public string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Command));
    }

    public string Show(string name = "") { return Host.Show(name); }

    /// <summary>
    /// Lets game time pass until the condition holds; false when it never did within the game
    /// seconds given and 10 real seconds (backend replies take real time, which a loaded machine stretches).
    /// </summary>
    public bool WaitFor(Func<bool> condition, float seconds = 30f)
    {
        float until = Time.time + seconds;
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (Time.time >= until && clock.Elapsed.TotalSeconds >= 10) return false;
            Host.Frame();
        }
        return true;
    }

    /// <summary>A new account registered through the Login screen, landing in the Menu with its profile.</summary>
    public static Player Registered(string name, int coins = 1000)
    {
        Player p = new Player("Login");
        p.Server.StartingCoins = coins;
        Assert.True(p.WaitFor(() => p.Logged("GameSparks Connected...")));
        p.Do("type Display name " + name, "type Register user name " + name, "type Register password secret", "type Register password again secret", "click Register");
        Assert.True(p.WaitFor(() => Engine.ActiveScene == "Menu" && MenuPlayer.Text("Name A") == name && MenuPlayer.Text("Stars A") != ""));
        return p;
    }

    public bool Logged(string text) { lock (Engine.Log) return Engine.Log.Any(l => l.Contains(text)); }

    public void Dispose()
    {
        Engine.Reset();
        Server.Dispose();
        File.Delete(Prefs);
    }
}

/*
 * The host's start (stand-in for the Unity player's executable): `--server` runs the backend
 * stand-in, `--example` the library example, otherwise the game starts at the scene named (default
 * Splash; `--reset` starts Splash with resetGame ticked) and reads one command a line.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Contains("--server"))
        {
            GameSparksServer.BackendServer.Run();
            return 0;
        }
        if (args.Contains("--example"))
        {
            LibraryExample.Run();
            return 0;
        }
        Host.ResetGame = args.Contains("--reset");
        string scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash";
        string scale = Environment.GetEnvironmentVariable("HOKM_TIMESCALE");
        double timeScale = string.IsNullOrEmpty(scale) ? 1 : double.Parse(scale, CultureInfo.InvariantCulture);
        Host.RealSecondsPerGameSecond = 1 / timeScale;

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        Host.Start(scene);
        while (!Host.Quit)
        {
            if (lines.TryTake(out string line))
            {
                string output = Host.Command(line);
                if (output != "") Console.Write(output.EndsWith("\n") ? output : output + "\n");
            }
            else if (lines.IsCompleted) Host.Command("quit");
            else Host.Frame();
        }
        return 0;
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// The game started as the README's start command starts it, in a process of its own with its own
/// data folder and random seed: it is fed player commands and gives back what it printed.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string DataPath = Directory.CreateTempSubdirectory("game-test").FullName;
    public int Seed = 1;
    public bool DebugBuild;

    public string Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        start.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataPath;
        start.Environment["UNITY_RANDOM_SEED"] = Seed.ToString();
        start.Environment["UNITY_DEBUG_BUILD"] = DebugBuild ? "1" : "0";
        start.Environment.Remove("OG_SERVER_HOST");
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    public string DataFile(string name) { return File.ReadAllText(Path.Combine(DataPath, name)); }

    /// <summary>Writes a current save that holds these coins and has only the first hero unlocked; a fresh one holds none.</summary>
    public void SaveCoins(int coins)
    {
        File.WriteAllText(Path.Combine(DataPath, "GameDb.json"), "{\"dbDsVersion\": 2, \"curCoin\": " + coins
            + ", \"heroUnlock\": [true, false, false, false, false, false, false, false, false, false], \"themeID\": 5}");
    }

    public void Dispose() { Directory.Delete(DataPath, true); }

    /// <summary>Waits out the home screen's slide-in and starts a run.</summary>
    public static readonly string[] StartRun = { "wait 1", "click playButton", "wait 0.5" };

    /// <summary>Holds the touch to swing the gun up, releases to fire, and waits for the hit or the miss to play out.</summary>
    public static string[] Shot(double hold, double after = 3.5)
    {
        return new[] { "down touchArea", "wait " + hold, "up touchArea", "wait " + after };
    }

    /// <summary>Buys the hero in the shop when it is locked, then selects it for the next run.</summary>
    public static string[] Choose(string hero)
    {
        return new[] { "wait 1", "click shopButton", "wait 0.2", "click " + hero + "Button", "click selectButton", "click selectButton", "wait 1" };
    }

    public static string[] Join(params IEnumerable<string>[] parts) { return parts.SelectMany(p => p).ToArray(); }

    /// <summary>The screens that `show` printed, in order, each as its lines.</summary>
    public static List<string[]> Screens(string output)
    {
        return output.Split("--- screen ---").Skip(1)
            .Select(s => s.Split("--------------")[0].Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            .ToList();
    }
}

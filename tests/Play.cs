// Test helpers: a fresh save file per test, the host's commands, and the show output.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // Starts the game at Logo on a new save; `setup` writes save keys before the start.
    public static void Start(Action setup = null)
    {
        Environment.SetEnvironmentVariable("GAME_SAVE_FILE", Path.GetTempFileName());
        PlayerLoop.Errors.Clear();
        setup?.Invoke();
        PlayerPrefs.Save();
        Host.Start();
    }

    public static string Do(params string[] commands)
    {
        foreach (var c in commands) Assert.DoesNotContain("no such active object", Host.Execute(c));
        return Host.Show();
    }

    public static void NoErrors() => Assert.Empty(PlayerLoop.Errors);
}

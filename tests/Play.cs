// Test helpers: a fresh save file per test, the host's commands, and the show output.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share statics, the save file variable and the error list, so the assembly runs them one at
/// a time.
/// </summary>
public static class Play
{
    // Starts the game at Logo on a new save; `setup` writes save keys before the start.
    public static void Start(Action setup = null)
    {
        // A new temp file per test means no save key carries over from an earlier test.
        Environment.SetEnvironmentVariable("GAME_SAVE_FILE", Path.GetTempFileName());
        // Cleared so NoErrors sees only this test's errors.
        PlayerLoop.Errors.Clear();
        // model_GV statics as a fresh app start has them, whatever an earlier test left.
        model_GV.G_TrainGroundClass = GS.CHAR_CLASS.CLASS_FIGHTER;
        model_GV.G_CurrentGold = 0;
        model_GV.gGCIsInit = model_GV.gMimicAppear = false;
        model_GV.resetLocalizeFont();
        setup?.Invoke();
        // Saved before the host starts, so the game reads what setup wrote.
        PlayerPrefs.Save();
        Host.Start();
        // Cleared so a test sees no sound left from an earlier one.
        AudioSource.playLog.Clear();
    }

    // `setup` on a save where the language is chosen and the first story told.
    public static Action Told(Action setup = null) => () =>
    {
        PlayerPrefs.SetInt(GS.DB_BOOL_SET_LANGUAGE, 1);
        PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, 1);
        setup?.Invoke();
    };

    // Title on a told save once its start button is in; Modes: then its game-mode panel.
    public static string Title(Action setup = null)
    {
        Start(Told(setup));
        return Until("tap  Canvas/btn_startGame");
    }

    public static string Modes(Action setup = null)
    {
        Title(setup);
        return Do("tap Canvas/btn_startGame", "wait 0.5");
    }

    // Combat_PvE of class `c` straight from a save (English, first combat done unless `setup` says), seeded, past the hint.
    public static ctl_pve_game PvE(GS.CHAR_CLASS c, int seed, Action setup)
    {
        Start(() =>
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
            PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, 1);
            setup();
        });
        model_GV.G_TrainGroundClass = c;
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene(model_GV.Scene_PvE);
        // 3.6 s reach the start symbol's skip button; the 3 s after pass the hint.
        Do("wait 3.6", "tap Canvas/StartSymbol/Skip", "wait 3");
        return Get<ctl_pve_game>("Canvas/Game");
    }

    public static string Do(params string[] commands)
    {
        // A command aimed at a missing or inactive object fails the test.
        foreach (var c in commands) Assert.DoesNotContain("no such active object", Host.Execute(c));
        return Host.Show();
    }

    // Runs `step` (or 0.1 s of frames) until `done`; fails after `seconds` of game time.
    public static void Until(Func<bool> done, Action step = null, float seconds = 40)
    {
        // Counts game time. The default 40 s allows 400 waits of 0.1 s.
        float end = Time.time + seconds;
        while (!done())
        {
            Assert.True(Time.time < end, $"not done within {seconds} s");
            if (step == null) Do("wait 0.1"); else step();
        }
    }

    // Runs frames until `text` shows; returns the show.
    public static string Until(string text, float seconds = 40)
    {
        string shown = null;
        // Kept from the matching check, so the returned show is the one that contained the text.
        Until(() => (shown = Host.Show()).Contains(text), null, seconds);
        return shown;
    }

    public static T Get<T>(string path) where T : Component => Host.Find(path).GetComponent<T>();

    public static void NoErrors() => Assert.Empty(PlayerLoop.Errors);
}

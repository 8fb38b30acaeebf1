// Issue 2, J3: the title screen: gold, background, start animation, moving slimes, game-mode panel and the start of a combat.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    // Title just started (Loading done) on a told save.
    static void ToTitle(Action setup)
    {
        Play.Start(Play.Told(setup));
        // The 1.2 s wait covers the Loading scene, so each test begins on Title.
        Assert.Contains("scene: Title", Play.Do("wait 1.2"));
    }

    [Fact]
    public void TitleShowsGoldAndBackgroundThenDropsButtonsAndShowsStart()
    {
        ToTitle(() =>
        {
            PlayerPrefs.SetInt("DB_INT_GOLD", 1234);
            PlayerPrefs.SetInt(GS.DB_INT_BACKGROUND_SETTING, 2);
            PlayerPrefs.SetInt(GS.DB_BOOL_OUTSIDER_GATE_OPEN, 1);
        });
        // Background setting 2 must load the sprite named background_03.
        Assert.Equal("background_03", Play.Get<Image>("Canvas/background").sprite.name);
        // Right after the title starts no button can be tapped; the coin text shows after 1.3 s,
        // and 2.5 s later all six buttons are tappable, the gate among them because its flag was
        // set.
        Assert.DoesNotContain("btn_", Play.Do());
        Assert.Contains("text Canvas/text_coin: 1234", Play.Do("wait 1.3"));
        string show = Play.Do("wait 2.5");
        foreach (var b in new[] { "btn_option", "btn_collection", "btn_leaderboard", "btn_iap", "btn_outsiderGate", "btn_startGame" })
            Assert.Contains("tap  Canvas/" + b + "\n", show + "\n");
        Assert.True(Host.Find("Canvas/title_image").activeSelf);
        // The three button-fall sounds come first, then the title music, and no other clip plays.
        Assert.Equal(new[] { "btnFallSnd01", "btnFallSnd02", "btnFallSnd03", "bgm_title" }, AudioSource.playLog);
        Play.NoErrors();
    }

    /// <summary>
    /// Picks the one state line ending in "/slime" and drops its five-character "tap  " prefix to
    /// get a path to tap; returns null when there is none, and SingleOrDefault throws if two slimes
    /// are up at once.
    /// </summary>
    static string Slime(string show) => show.Split('\n').Where(l => l.EndsWith("/slime")).Select(l => l.Substring(5)).SingleOrDefault();

    [Fact]
    public void MovingSlimeComesAfter4sAndEvery16sAndVanishesWhenHit()
    {
        // Seed 3 fixes the slime's course; none is up at 3.7 s and one is by 4.2 s, a hit removes
        // it with slimeDisappear a second later, and the next appears between 19.7 s and 20.2 s,
        // 16 s after the first.
        ToTitle(() => UnityEngine.Random.InitState(3));
        Assert.Null(Slime(Play.Do("wait 3.7")));
        Play.Do("tap " + Slime(Play.Do("wait 0.5")));
        Assert.Equal(new[] { "slimeHit" }, AudioSource.playLog.Where(c => c.StartsWith("slime")));
        Assert.Null(Slime(Play.Do("wait 1")));
        Assert.Contains("slimeDisappear", AudioSource.playLog);
        Assert.Null(Slime(Play.Do("wait 14.5")));
        Assert.NotNull(Slime(Play.Do("wait 0.5")));
        Play.NoErrors();
    }

    [Fact]
    public void StartShowsClassesAndAnEnabledClassGoesToCombat()
    {
        // Only the shaman is saved with a class total of 1, so its rank 4 appears under the
        // second-class unlock with the rank 10 goal and the wizard text is gray; the tier-3 extra
        // monster 7 must end up at index 5 of slimeAdditionalIDArray.
        string show = Play.Modes(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, (int)GS.CHAR_CLASS.CLASS_SHAMAN);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_TOTAL_NUMBER, 1);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_SHAMAN, 4);
            PlayerPrefs.SetInt(GS.DB_INT_ADDITIONAL_MON_TIER03_2, 7);
        });
        const string panel = "Canvas/panel_select_game_class/";
        Assert.Contains($"tap  {panel}btn_game_mode\ntext {panel}btn_game_mode/text: Shaman\ntext {panel}btn_game_mode[1]/text: Fighter\ntext {panel}btn_game_mode[2]/text: Wizard", show);
        Assert.Contains("text_unlock_2nd_class: Shaman: rank 4\ntext " + panel + "container_unlock_2nd_class/text_unlock_2nd_class_sub: Reach rank 10", show);
        Assert.Equal(Color.gray, Play.Get<Text>(panel + "btn_game_mode[2]/text").color);
        Play.Do("tap " + panel + "btn_game_mode");
        Assert.Equal(GS.CHAR_CLASS.CLASS_SHAMAN, model_GV.G_TrainGroundClass);
        Assert.Equal((model_monster.mID)7, model_GV.slimeAdditionalIDArray[5]);
        Assert.True(Host.Find("Canvas/obj_fadeOut").activeSelf);
        // After the fade-out, Loading follows in 1.1 s and the combat scene in another 1.1 s.
        Assert.Contains("scene: Loading", Play.Do("wait 1.1"));
        Assert.Contains("scene: Combat_PvE", Play.Do("wait 1.1"));
        Play.NoErrors();
    }

    [Fact]
    public void TwoOrThreeSavedClassesEnableTheirButtons()
    {
        // The same three classes are saved under totals 2 and 3: the fighter button at index 1 is
        // enabled either way, the third button only when the total is 3, the third-class unlock
        // with fighter rank 12 only when it is 2, and the second-class unlock never.
        foreach (int total in new[] { 2, 3 })
        {
            string show = Play.Modes(() =>
            {
                PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, (int)GS.CHAR_CLASS.CLASS_WIZARD);
                PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, (int)GS.CHAR_CLASS.CLASS_FIGHTER);
                PlayerPrefs.SetInt(GS.DB_INT_CLASS_03, (int)GS.CHAR_CLASS.CLASS_SHAMAN);
                PlayerPrefs.SetInt(GS.DB_INT_CLASS_TOTAL_NUMBER, total);
                PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_FIGHT, 12);
            });
            Assert.Contains("tap  Canvas/panel_select_game_class/btn_game_mode[1]\ntext Canvas/panel_select_game_class/btn_game_mode[1]/text: Fighter", show);
            Assert.Equal(total == 3, show.Contains("tap  Canvas/panel_select_game_class/btn_game_mode[2]"));
            Assert.Equal(total == 2, show.Contains("text_unlock_3rd_class: Fighter: rank 12"));
            Assert.DoesNotContain("text_unlock_2nd_class", show);
        }
        Play.NoErrors();
    }
}

// Issue 11, J21: guide hint, leaderboard and Google Play, title easter egg, outsider gate, test buttons, reset data, ad test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleExtrasTests
{
    static StringWriter console;

    static void Title(Action setup = null)
    {
        Play.Start(() =>
        {
            PlayerPrefs.SetInt(GS.DB_BOOL_SET_LANGUAGE, 1);
            PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, 1);
            setup?.Invoke();
            AudioSource.playLog.Clear();
        });
        Assert.Contains("tap  Canvas/btn_startGame", Play.Do("wait 6"));
        Console.SetOut(console = new StringWriter());
    }

    static int Count(string s, string part) => s.Split(part).Length - 1;

    [Fact]
    public void GuideHintStepsToYesNoAndBackgroundUnlockShowsOnce()
    {
        Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_HINT, 1);
            PlayerPrefs.SetInt(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK, 1);
        });
        var s = Host.Show();
        Assert.Contains("text Canvas/guideHintPanel/hint1: Tap the title", s);
        Assert.Contains("text Canvas/backgroundUnlockPanel/text: A new background", s);
        Assert.Contains("new_background_unlock", AudioSource.playLog);
        Assert.False(GS.getBool(GS.DB_BOOL_GUIDE_FIRST_HINT) || GS.getBool(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK));
        s = Play.Do("tap Canvas/guideHintPanel/next");
        Assert.Contains("guideHintPanel/hint2", s);
        Assert.DoesNotContain("guideHintPanel/hint1", s);
        Assert.DoesNotContain("guideHintPanel/yes", s);
        s = Play.Do("tap Canvas/guideHintPanel/next");
        Assert.Contains("text Canvas/guideHintPanel/hint3: Read the game guide now?", s);
        Assert.Contains("tap  Canvas/guideHintPanel/no", s);
        Assert.DoesNotContain("guideHintPanel/next", s);
        Assert.Equal(new[] { "snd01", "snd02" }, AudioSource.playLog.Where(c => c.StartsWith("snd")));
        Assert.DoesNotContain("guideHintPanel", Play.Do("key escape", "wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void LeaderboardShowsOnceAfterDelayAndGooglePlaySignsInThenOpensPanel()
    {
        model_GV.gGCIsInit = false;
        Title();
        Play.Do("tap Canvas/btn_leaderboard", "wait 0.2", "tap Canvas/btn_leaderboard");
        Assert.DoesNotContain("[leaderboard]", console.ToString());
        Play.Do("wait 0.3");
        Assert.Equal(1, Count(console.ToString(), "[leaderboard]"));
        model_GV.gGCIsInit = false;
        Assert.DoesNotContain("googlePlayGamePanel", Play.Do("tap Canvas/btn_option", "wait 0.5", "tap Canvas/Options/GooglePlay", "wait 0.5"));
        Assert.True(model_GV.gGCIsInit);
        Assert.Contains("text Canvas/googlePlayGamePanel/text: Signed in", Play.Do("tap Canvas/Options/GooglePlay", "wait 0.5"));
        Assert.DoesNotContain("googlePlayGamePanel", Play.Do("tap Canvas/googlePlayGamePanel/logout", "wait 0.5"));
        Assert.False(model_GV.gGCIsInit);
        Play.NoErrors();
    }

    [Fact]
    public void HundredAndFirstTitleTapDropsItAndTransfersToTheOtherGame()
    {
        Title();
        string url = null;
        Action<string> opened = u => url = u;
        Application.urlOpened += opened;
        var tap = Enumerable.Repeat("tap Canvas/title_image", 100).ToArray();
        Play.Do(tap);
        var body = Host.Find("Canvas/title_image").GetComponent<Rigidbody>();
        Assert.Equal(100, AudioSource.playLog.Count(c => c == "hit_title"));
        Assert.False(body.useGravity);
        Play.Do(tap[0]);
        Assert.True(body.useGravity);
        Assert.Contains("title_fall", AudioSource.playLog);
        Assert.DoesNotContain("outsiderTransferPanel", Play.Do(tap[0], "wait 0.8"));
        Assert.Contains("text Canvas/outsiderTransferPanel/text", Play.Do("wait 0.3"));
        Assert.Contains("outsiderTransfer", AudioSource.playLog);
        Assert.Null(url);
        Assert.DoesNotContain("outsiderTransferPanel", Play.Do("wait 3.5"));
        Application.urlOpened -= opened;
        Assert.Equal("market://details?id=com.example.runerebirth", url);
        Play.NoErrors();
    }

    [Fact]
    public void OutsiderGateFallsInOnlyWhenOpenAndTransfers()
    {
        Title();
        Assert.DoesNotContain("btn_outsiderGate", Host.Show());
        Title(() => PlayerPrefs.SetInt(GS.DB_BOOL_OUTSIDER_GATE_OPEN, 1));
        Assert.Contains("text Canvas/outsiderTransferPanel/text", Play.Do("tap Canvas/btn_outsiderGate", "wait 0.5"));
        Play.NoErrors();
    }

    [Fact]
    public void TestButtonsSetRankOfSavedClassAndGiveGold()
    {
        Title(() => PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, (int)GS.CHAR_CLASS.CLASS_WIZARD));
        Play.Do("tap Canvas/test/TEST_setClass2Rank9");
        Assert.Equal(9, GS.getInt(GS.DB_INT_HUNDRED_LV_WIZARD));
        Assert.Contains("text Canvas/text_coin: 1000", Play.Do("tap Canvas/test/give1000Gold", "wait 1"));
        Assert.Equal(1000, GS.getGold());
        Play.NoErrors();
    }

    [Fact]
    public void Rank49SetsNineBelowRankTenElseTwentyNineAndSkipsUnchosenClass()
    {
        Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, (int)GS.CHAR_CLASS.CLASS_SHAMAN);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_03, (int)GS.CHAR_CLASS.CLASS_FIGHTER);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_SHAMAN, 4);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_FIGHT, 10);
        });
        Play.Do("tap Canvas/test/TEST_setClass1Rank49", "tap Canvas/test/TEST_setClass3Rank49",
            "tap Canvas/test/TEST_setClass2Rank9", "tap Canvas/test/TEST_setClass2Rank49");
        Assert.Equal(9, GS.getInt(GS.DB_INT_HUNDRED_LV_SHAMAN));
        Assert.Equal(29, GS.getInt(GS.DB_INT_HUNDRED_LV_FIGHT));
        Assert.Equal(0, GS.getInt(GS.DB_INT_HUNDRED_LV_WIZARD));
        Play.NoErrors();
    }

    [Fact]
    public void ResetDataStartsOverAtLogoAsFirstRun()
    {
        Title(() => PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 0));
        Play.Do("tap Canvas/test/give1000Gold");
        var s = Play.Do("tap Canvas/test/resetData", "wait 0.1");
        Assert.Contains("scene: Logo", s);
        Assert.Contains("tap  Canvas/LanguageMenu/English", s);
        Assert.Equal(0, GS.getGold());
        Assert.Equal(999, GS.getInt(GS.DB_INT_CLASS_01));
        Play.NoErrors();
    }

    [Fact]
    public void AdButtonsShowLoadedAdsElsePlayLootboxSound()
    {
        GS.TEST_FLAG_ADMOB_DEBUG = true;
        try
        {
            Title();
            Play.Do("tap Canvas/test/showAD", "tap Canvas/test/showRewardAD");
            Assert.Contains("[ads] interstitial shown", console.ToString());
            Assert.Contains("[ads] reward video shown", console.ToString());
            Assert.DoesNotContain("lootboxFall", AudioSource.playLog);
            Play.Do("tap Canvas/test/showAD", "tap Canvas/test/showRewardAD");
            Assert.Equal(2, AudioSource.playLog.Count(c => c == "lootboxFall"));
            Play.NoErrors();
        }
        finally { GS.TEST_FLAG_ADMOB_DEBUG = false; }
        Title();
        Assert.DoesNotContain("showAD", Host.Show());
    }
}

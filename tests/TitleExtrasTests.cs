// Issue 11, J21: guide hint, leaderboard and Google Play, title easter egg, outsider gate, test buttons, reset data, ad test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleExtrasTests
{
    // What the commands print to the console (restored after).
    static string Out(params string[] commands)
    {
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        // The finally puts the previous writer back even when Play.Do throws, so a failing command
        // does not leave every later test printing into this discarded buffer.
        try { Play.Do(commands); }
        finally { Console.SetOut(old); }
        return w.ToString();
    }

    /// <summary>
    /// Counts occurrences by splitting: "a[x]b[x]" split on "[x]" gives three pieces, so the count
    /// is 2; a string without the part gives one piece and a count of 0.
    /// </summary>
    static int Count(string s, string part) => s.Split(part).Length - 1;

    [Fact]
    public void GuideHintStepsToYesNoAndBackgroundUnlockShowsOnce()
    {
        // Both flags are set before the title loads, so the guide hint and the background-unlock
        // notice open together on the same title.
        Play.Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_HINT, 1);
            PlayerPrefs.SetInt(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK, 1);
        });
        var s = Host.Show();
        Assert.Contains("text Canvas/guideHintPanel/hint1: Tap the title", s);
        Assert.Contains("text Canvas/backgroundUnlockPanel/text: A new background", s);
        Assert.Contains("new_background_unlock", AudioSource.playLog);
        // Both flags already read false while the notices are still up, so each notice is cleared
        // as soon as it is shown and will not return on the next start.
        Assert.False(GS.getBool(GS.DB_BOOL_GUIDE_FIRST_HINT) || GS.getBool(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK));
        // Each next tap advances one step: hint1 gives way to hint2, which still has next and no
        // yes/no, and the second tap brings hint3, where next is replaced by the yes/no pair.
        s = Play.Do("tap Canvas/guideHintPanel/next");
        Assert.Contains("guideHintPanel/hint2", s);
        Assert.DoesNotContain("guideHintPanel/hint1", s);
        Assert.DoesNotContain("guideHintPanel/yes", s);
        s = Play.Do("tap Canvas/guideHintPanel/next");
        Assert.Contains("text Canvas/guideHintPanel/hint3: Read the game guide now?", s);
        Assert.Contains("tap  Canvas/guideHintPanel/no", s);
        Assert.DoesNotContain("guideHintPanel/next", s);
        // The "snd" prefix filters out the other clips, so exactly the two step sounds must have
        // played, in tap order.
        Assert.Equal(new[] { "snd01", "snd02" }, AudioSource.playLog.Where(c => c.StartsWith("snd")));
        // Escape followed by a one-second wait must close the panel from its last step.
        Assert.DoesNotContain("guideHintPanel", Play.Do("key escape", "wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void LeaderboardShowsOnceAfterDelayAndGooglePlaySignsInThenOpensPanel()
    {
        Play.Title();
        // Two taps 0.1 s apart print nothing yet, because the leaderboard opens after a delay; two
        // seconds later it has printed exactly once, so the second tap did not queue another
        // opening.
        Assert.DoesNotContain("[leaderboard]", Out("tap Canvas/btn_leaderboard", "wait 0.1", "tap Canvas/btn_leaderboard"));
        Assert.Equal(1, Count(Out("wait 2"), "[leaderboard]"));
        // With gGCIsInit cleared, the first GooglePlay tap only signs in and opens no panel; the
        // second tap, now signed in, opens it, and logout closes it and clears the flag again.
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
        Play.Title();
        string url = null;
        Action<string> opened = u => url = u;
        Application.urlOpened += opened;
        // The first hundred taps each play hit_title with gravity still off; the 101st tap
        // switches gravity on and plays title_fall.
        var tap = Enumerable.Repeat("tap Canvas/title_image", 100).ToArray();
        Play.Do(tap);
        var body = Play.Get<Rigidbody>("Canvas/title_image");
        Assert.Equal(100, AudioSource.playLog.Count(c => c == "hit_title"));
        Assert.False(body.useGravity);
        Play.Do(tap[0]);
        Assert.True(body.useGravity);
        Assert.Contains("title_fall", AudioSource.playLog);
        // The transfer panel is still absent 0.5 s after the extra tap and present 1 s later, and
        // the store link opens only once the panel has closed after a further 3.5 s, which is why
        // url is still null at that point.
        Assert.DoesNotContain("outsiderTransferPanel", Play.Do(tap[0], "wait 0.5"));
        Assert.Contains("text Canvas/outsiderTransferPanel/text", Play.Do("wait 1"));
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
        Play.Title();
        // On a default save the gate button is not shown; after the title is reloaded with the
        // gate flag set, tapping the gate leads to the same transfer panel.
        Assert.DoesNotContain("btn_outsiderGate", Host.Show());
        Play.Title(() => PlayerPrefs.SetInt(GS.DB_BOOL_OUTSIDER_GATE_OPEN, 1));
        Assert.Contains("text Canvas/outsiderTransferPanel/text", Play.Do("tap Canvas/btn_outsiderGate", "wait 0.5"));
        Play.NoErrors();
    }

    // Rank9 sets the slot's saved class to 9, Rank49 to 9 below rank 10 else 29; an unchosen slot is skipped.
    [Fact]
    public void TestButtonsSetRanksOfSavedClassesAndGiveGold()
    {
        Play.Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, (int)GS.CHAR_CLASS.CLASS_SHAMAN);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, (int)GS.CHAR_CLASS.CLASS_WIZARD);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_SHAMAN, 4);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_WIZARD, 10);
        });
        // Trace: the shaman at rank 4 goes to 9, the wizard at rank 10 goes to 29, and slot 3
        // holds no class, so both of its buttons change nothing and fighter stays at 0; Rank9 on
        // slot 2 then brings the wizard back to 9.
        Play.Do("tap Canvas/test/TEST_setClass1Rank49", "tap Canvas/test/TEST_setClass2Rank49", "tap Canvas/test/TEST_setClass3Rank49", "tap Canvas/test/TEST_setClass3Rank9");
        Assert.Equal(9, GS.getInt(GS.DB_INT_HUNDRED_LV_SHAMAN));
        Assert.Equal(29, GS.getInt(GS.DB_INT_HUNDRED_LV_WIZARD));
        Assert.Equal(0, GS.getInt(GS.DB_INT_HUNDRED_LV_FIGHT));
        Play.Do("tap Canvas/test/TEST_setClass2Rank9");
        Assert.Equal(9, GS.getInt(GS.DB_INT_HUNDRED_LV_WIZARD));
        // The coin text shows the new total only after the one-second wait, and the saved gold
        // must equal the 1000 shown.
        Assert.Contains("text Canvas/text_coin: 1000", Play.Do("tap Canvas/test/give1000Gold", "wait 1"));
        Assert.Equal(1000, GS.getGold());
        Play.NoErrors();
    }

    [Fact]
    public void ResetDataStartsOverAtLogoAsFirstRun()
    {
        // Slot 1 is set to 0 and gold is added first, so the reset has data to wipe; it must
        // return to the Logo scene with the first-run language menu, gold at 0 and slot 1 at 999
        // instead of the 0 set here.
        Play.Title(() => PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 0));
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
        // The flag is static and shared, so the finally clears it even when an assert fails; with
        // it on, the first pair of taps prints both ads, and the second pair plays lootboxFall
        // once per button instead.
        GS.TEST_FLAG_ADMOB_DEBUG = true;
        try
        {
            Play.Title();
            var o = Out("tap Canvas/test/showAD", "tap Canvas/test/showRewardAD");
            Assert.Contains("[ads] interstitial shown", o);
            Assert.Contains("[ads] reward video shown", o);
            Assert.DoesNotContain("lootboxFall", AudioSource.playLog);
            Play.Do("tap Canvas/test/showAD", "tap Canvas/test/showRewardAD");
            Assert.Equal(2, AudioSource.playLog.Count(c => c == "lootboxFall"));
            Play.NoErrors();
        }
        finally { GS.TEST_FLAG_ADMOB_DEBUG = false; }
        // With the flag off, the ad test buttons must not be shown at all.
        Play.Title();
        Assert.DoesNotContain("showAD", Host.Show());
    }
}

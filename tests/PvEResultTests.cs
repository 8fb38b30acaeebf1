// Issue 5, J5: the end of a PvE combat: end symbol, bonus lootbox, result count-up, records, rank-up chest, statistics, ads, replay.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives fighter PvE combats to their end through the host and checks both what the end and result
/// screens show and what the save holds afterwards. Combat builds a save, starts a seeded combat
/// with the short-time and combo test flags on, and taps the red left sigil twenty times. Result
/// waits for the result window. Skip does the same and then taps its skip button. Each test then
/// polls with Play.Until for the next panel (end symbol, lootbox, rank-up chest, watcher,
/// statistics) before tapping it, because each one appears only after game time has passed. Every
/// test ends by asserting that no errors were logged.
/// </summary>
public class PvEResultTests
{
    const GS.CHAR_CLASS F = GS.CHAR_CLASS.CLASS_FIGHTER;
    /// <summary>
    /// The rank-up chest is a clone under RankUp. Tests wait for "tap  " + Chest, the double-spaced
    /// prefix the show uses for a tappable object, so they never tap before the chest accepts it.
    /// </summary>
    const string Chest = "Canvas/Result/RankUp/chest(Clone)/chest";

    // A 5-second fighter combat on the given save where every tap hits, run to the result panel.
    static void Combat(Action save, params string[] flags)
    {
        // Seed 4 fixes UnityEngine.Random so each run plays the same. This setup runs inside
        // Play.Start before Host.Start, so every flag below is in the save when the game starts.
        Play.PvE(F, 4, () =>
        {
            foreach (var f in new[] { GS.DB_BOOL_TEST_FLAG_SHORT_GAME_TIME, GS.DB_BOOL_TEST_FLAG_COMBO_TEST }) PlayerPrefs.SetInt(f, 1);
            foreach (var f in flags) PlayerPrefs.SetInt(f, 1);
            // `save` runs after the test flags, so a caller can overwrite any key they set.
            // Authentication also happens here, before the start. The first test later reads
            // Social.ReportedScores.
            save?.Invoke();
            GameCenter.gc_Authenticate();
        });
        // Each tap is its own Do call, so a sigil that is not active fails at once on Do's
        // no-such-object check. No wait is given here; the rest of the combat's time passes in the
        // later Until calls.
        for (int i = 0; i < 20; i++) Play.Do("tap Canvas/SigilButtons/Fighter/L/Red");
    }

    static string Result() => Play.Until("Canvas/Result/Window/Class");

    static void Skip()
    {
        Result();
        // Result must come first: tapping Skip before the window is active would fail Do's check.
        Play.Do("tap Canvas/Result/Window/Skip");
    }

    static void Rank(int rank, int exp)
    {
        PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_FIGHT, rank);
        PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_EXP_FIGHT, exp);
        PlayerPrefs.SetInt(GS.DB_INT_CLASS_TOTAL_NUMBER, 1);
    }

    [Fact]
    public void EndCountsUpSavesRecordsRanksUpGivesAChestAndMainMenuGoesToTheClassTalk()
    {
        Combat(() =>
        {
            // Rank 9 with 21900 exp. The test expects exp to read score - 100 at rank 10
            // afterwards, so the score is expected to cover a rank-up that needs 100 more than
            // 21900.
            Rank(9, 21900);
            // A best score of 100 is meant to be beaten (New record), a best combo of 999 to stay
            // (ComboBest keeps 999), and 50 total kills to be added to.
            PlayerPrefs.SetInt(GS.getHighScoreString(F), 100);
            PlayerPrefs.SetInt(GS.getHighComboString(F), 999);
            PlayerPrefs.SetInt(GS.getTotalKillString(F), 50);
        });
        Assert.DoesNotContain("BonusLootbox", Play.Until("EndSymbol/Background/Left: TIME"));
        var fill = Play.Get<UnityEngine.UI.Image>("Canvas/EndSymbol/Background/TextBackground");
        var shown = Result();
        // The fill is read once the result is shown, so the end symbol's bar must already be full
        // by then.
        Assert.True(fill.fillAmount >= 0.99f);
        int score = model_GV.G_currentGameScore, kills = model_GV.G_currentGameKill;
        // Score 0 here proves the count-up starts from zero. After Skip and 4 s it shows the final
        // score.
        Assert.Contains("Window/Score: 0\n", shown);
        Assert.Contains("Window/Class: Fighter <size=60>Rank9</size>", shown);
        shown = Play.Do("tap Canvas/Result/Window/Skip", "wait 4");
        Assert.Contains($"Window/Score: {score}\ntext Canvas/Result/Window/ScoreBest: {score}\ntext Canvas/Result/Window/ScoreNew: New record!", shown);
        Assert.Contains($"Window/Combo: {model_GV.G_currentGameHighCombo}\ntext Canvas/Result/Window/ComboBest: 999\n", shown);
        Assert.Contains($"Window/Kills: {kills}\n", shown);
        Assert.Contains("RankUp/RankUpText/Message: Rank up! Rank 10", Play.Until("Message: Rank up!"));
        Assert.Equal(10, GS.getInt(GS.DB_INT_HUNDRED_LV_FIGHT));
        Assert.True(GS.getBool(GS.DB_BOOL_SECOND_CLASS_TALK));
        model_GV.gMimicAppear = true; // a mimic came last: this chest is a real one
        Play.Until("tap  " + Chest);
        int owned = GS.getTotalCollectionNumber();
        Assert.Matches(@"ChestItem/container_lootText/text_lootName: \S", Play.Do("tap " + Chest, "wait 3"));
        shown = Play.Until("tap  Canvas/Result/Window/Buttons/Statistics");
        // Worked example: after the rank-up, the bar shows the score minus 100 out of 34000, which
        // is rank 10's span as this test sets it.
        Assert.Contains($"Window/Exp: {score - 100}/34000", shown);
        Assert.Equal(owned + 1, GS.getTotalCollectionNumber());
        Assert.Equal(score, GS.getInt(GS.getHighScoreString(F)));
        Assert.Equal(999, GS.getInt(GS.getHighComboString(F)));
        Assert.Equal(kills, GS.getInt(GS.getHighKillString(F)));
        Assert.Equal(50 + kills, GS.getInt(GS.getTotalKillString(F)));
        Assert.Equal(score, Social.ReportedScores["LID_HIGHSCORE_FIGHTER"]);
        Play.Do("tap Canvas/Result/Window/Buttons/MainMenu");
        // MainMenu leads to GuideTalk within 10 s, on a save where the second class talk flag was
        // set at rank 10.
        Play.Until("scene: GuideTalk", 10);
        Play.NoErrors();
    }

    [Fact]
    public void BonusLootboxCoinsAddToTheGoldThenTheResultFallsIn()
    {
        // The bonus lootbox flag makes the end symbol offer a lootbox. The result waits for it: 5
        // s after opening the lootbox, nothing under Canvas/Result is shown yet.
        Combat(null, GS.DB_BOOL_TEST_FLAG_BONUS_LOOTBOX);
        Assert.Contains("Background/BonusLootbox: Bonus lootbox!", Play.Until("tap  Canvas/EndSymbol/lootbox(Clone)/lootbox"));
        int gold = GS.getGold();
        Assert.DoesNotContain("Canvas/Result/", Play.Do("tap Canvas/EndSymbol/lootbox(Clone)/lootbox", "wait 5"));
        // The lootbox is read after it opens, so nTotalCoin is the amount it gave. Gold must grow
        // by exactly that amount, and the Gold label must catch up within 0.6 s.
        var box = Play.Get<obj_lootbox>("Canvas/EndSymbol/lootbox(Clone)/lootbox");
        Assert.Contains($"text_loot_gold_number: You got {box.nTotalCoin} gold!", Play.Until("text_loot_gold_number"));
        Assert.Equal(gold + box.nTotalCoin, GS.getGold());
        Assert.Contains("text Canvas/Gold: " + GS.getGold(), Play.Do("wait 0.6"));
        Result();
        Play.NoErrors();
    }

    [Fact]
    public void StatisticsShowEachPhaseAfterTheInterstitialAndReplayRestarts()
    {
        // With the ads counter at 1, this result shows no watcher and resets the counter to 0.
        Combat(() => PlayerPrefs.SetInt(GS.DB_INT_ADS_COUNT, 1));
        Skip();
        Assert.DoesNotContain("Watcher", Play.Until("tap  Canvas/Result/Window/Buttons/Statistics"));
        Assert.Equal(0, GS.getInt(GS.DB_INT_ADS_COUNT));
        var shown = Play.Do("tap Canvas/Result/Window/Buttons/Statistics", "wait 0.5");
        // Phase 1 shows no misses because every tap hit. Phases the short combat never reached
        // read "not entered", and their scores are gray.
        Assert.Contains($"Phase1/Title: Phase 1\ntext Canvas/Statistic/Phase1/Score: {model_GV.G_statistic_score_01}\ntext Canvas/Statistic/Phase1/Target: 5000\n" +
            $"text Canvas/Statistic/Phase1/Misses: 0\ntext Canvas/Statistic/Phase1/Skills: {model_GV.G_statistic_skill_trigger_01}\ntext Canvas/Statistic/Phase1/NA: N/A", shown);
        Assert.Contains("Phase2/Title: Phase 2 (not entered)", shown);
        Assert.Contains("Statistic/Total: " + model_GV.G_currentGameScore, shown);
        Assert.Equal(Color.gray, Play.Get<UnityEngine.UI.Text>("Canvas/Statistic/Phase3/Score").color);
        // Replay clears the result within 1.2 s and resets the current score to 0.
        Play.Do("tap Canvas/Statistic/Close", "tap Canvas/Result/Window/Buttons/Replay", "wait 1.2");
        Assert.DoesNotContain("Canvas/Result/", Play.Do());
        Assert.Equal(0, model_GV.G_currentGameScore);
        Play.NoErrors();
    }

    [Fact]
    public void OutsiderWatcherMovesAndItsRewardVideoDropsTheAdsBoxOfGold()
    {
        Combat(null);
        Skip();
        Play.Until("Canvas/Result/Watcher/Place1/OutsiderWatcher");
        // The watcher starts at Place1, leaves it within 20 s, speaks, and then stands at Place2
        // or Place3. The next line picks whichever place holds it.
        Play.Until(() => Host.Find("Canvas/Result/Watcher/Place1/OutsiderWatcher") == null, null, 20);
        Assert.Matches("OutsiderWatcher/Speak\\d: \\w", Play.Do("wait 3"));
        string watcher = "Canvas/Result/Watcher/Place" + (Host.Find("Canvas/Result/Watcher/Place2/OutsiderWatcher") != null ? 2 : 3) + "/OutsiderWatcher";
        Assert.Matches("AskAD/Description: [^\\n_]+\\n", Play.Do("tap " + watcher, "wait 0.5"));
        // Watch gives its reward at once: the message count is 1, its leaderboard is reported at
        // 1, and an ads box follows whose coins add to the gold.
        Play.Do("tap Canvas/Result/Watcher/AskAD/Watch");
        Assert.Equal(1, GS.getInt(GS.DB_INT_RECEIVE_OUTDISER_MSG));
        Assert.Equal(1, Social.ReportedScores["LID_OUTSIDERMSG"]);
        Play.Until("tap  Canvas/Result/RankUp/adsbox(Clone)/adsbox");
        int gold = GS.getGold();
        Play.Do("tap Canvas/Result/RankUp/adsbox(Clone)/adsbox");
        var box = Play.Get<obj_ads_box>("Canvas/Result/RankUp/adsbox(Clone)/adsbox");
        var shown = Play.Until("text_loot_gold_number");
        Assert.Contains($"text_loot_gold_number: You got {box.nTotalCoin} gold!", shown);
        Assert.Equal(gold + box.nTotalCoin, GS.getGold());
        Play.NoErrors();
    }

    [Fact]
    public void RankThirtyUnlocksTheBackgroundAndTheMimicLeavesARealChest()
    {
        // Rank 29 with the mimic flag on. Reaching rank 30 unlocks a background but does not set
        // the second class talk. The mimic speaks, leaves when tapped, and the chest comes back
        // tappable.
        Combat(() => Rank(29, 90900), GS.DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR);
        Skip();
        Play.Until("tap  " + Chest);
        Play.Do("tap " + Chest);
        Assert.True(GS.getBool(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK));
        Assert.False(GS.getBool(GS.DB_BOOL_SECOND_CLASS_TALK));
        Play.Until("mimic/textSpeak");
        Play.Do("tap " + Chest + "/mimic");
        Play.Until(() => !Host.Show().Contains("/mimic"));
        Play.Until("tap  " + Chest);
        Play.NoErrors();
    }
}

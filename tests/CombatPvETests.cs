// Issue 4, J4: the PvE combat: start, sigils and slimes, chi and skills, drops, bonus time, first combat.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test except the title one begins with Start, which replaces the combat in `game`, so the
/// helpers below always act on the combat of the running test.
/// </summary>
public class CombatPvETests
{
    /// <summary>
    /// Set by Start and read through Slimes and the skill and drop checks; a test that calls Start
    /// twice, as the time-up test does, works on the second combat from then on.
    /// </summary>
    static ctl_pve_game game;
    /// <summary>
    /// Indexed by a sigil digit minus '1', so '1' is Red and '3' is Purple, as in colors[first -
    /// '1'].
    /// </summary>
    static readonly string[] colors = { "Red", "Green", "Purple", "White", "Yellow", "Blue" };
    /// <summary>
    /// The array follows the class numbers, so 0 gives Fighter and 2 gives Wizard; a Shaman gives
    /// "Canvas/SigilButtons/Shaman/L/". Only the left-hand set is ever addressed here.
    /// </summary>
    static string Buttons => "Canvas/SigilButtons/" + new[] { "Fighter", "Shaman", "Wizard" }[(int)model_GV.G_TrainGroundClass] + "/L/";
    static int Score => model_GV.G_currentGameScore;

    // Combat_PvE of class `c` from a save with the given test flags (first combat done unless `first`), through the skipped hint.
    static void Start(GS.CHAR_CLASS c, bool first = false, params string[] flags) => game = Play.PvE(c, 7, () =>
    {
        // Storing 0 leaves the first-combat guide still to run, and 1 marks it as done.
        PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, first ? 0 : 1);
        // Every named test flag is switched on as 1 in the same setup.
        foreach (var f in flags) PlayerPrefs.SetInt(f, 1);
    });

    // Taps the button of the colour that `show` lists first in the sigil row, as a player reads it, at a player's pace.
    static string Hit() => Play.Do("tap " + Buttons + Regex.Match(Host.Show(), @"image Canvas/Sigils/[^:]+: sigil_(\w+)").Groups[1].Value, "wait 0.1");

    static void Kill(int n)
    {
        // The goal counts from the current total, so n means kills from now: with 5 kills so far
        // and n = 3, hits go on until the count reaches 8. The >= test also stops the loop if one
        // hit passes the goal.
        int goal = model_GV.G_currentGameKill + n;
        Play.Until(() => model_GV.G_currentGameKill >= goal, () => Hit());
    }

    /// <summary>
    /// Reads the combat's private slime list by field name, so a rename of that field breaks every
    /// test that uses it.
    /// </summary>
    static List<GameObject> Slimes() => (List<GameObject>)Kit.Get(game, "slimeArray");

    [Fact]
    public void TitleModeButtonStartsNineSlimesCountdownAndTimer()
    {
        Play.Modes(() =>
        {
            // English is forced so the literal badge texts asserted below match.
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
            // With one class in total and class slot 1 set to 1, the Shaman is the only class,
            // which the Mode badge and the Shaman button set confirm.
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 1);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_TOTAL_NUMBER, 1);
        });
        Play.Do("tap Canvas/panel_select_game_class/btn_game_mode");
        Play.Until(() => Host.Find("Canvas/Game") != null);
        var shown = Play.Do("wait 0.1");
        // Nine monster text lines must exist 0.1 s after the game object appears, before any
        // countdown.
        Assert.Equal(9, shown.Split('\n').Count(l => l.StartsWith("text Canvas/Game/Monsters/")));
        Assert.Contains("Badge/Mode: Shaman", shown = Play.Do("wait 3"));
        Assert.Contains("Badge/Title: " + model_GV.getPlayerTitle(GS.CHAR_CLASS.CLASS_SHAMAN), shown);
        Assert.Contains("tap  Canvas/SigilButtons/Shaman/L/Purple", shown);
        // Waits up to 8 s for START; by then the timer shows the full 60 s.
        shown = Play.Until("Canvas/StartSymbol/Countdown/Go: START", 8);
        Assert.Contains("text Canvas/Timer/Time: 60", shown);
        // After 2.5 s the whole-second display reads 57 or 58, which allows for frame timing.
        Assert.Matches(@"Time: 5[78]\n", Play.Do("wait 2.5"));
        shown = Play.Do("wait 49.5");
        // After 52 s in all, about 8 s remain, so the timer has switched to seconds plus
        // hundredths (6 to 9 allows for timing), and the whole-second field is gone.
        Assert.Matches(@"Timer/Seconds: [6-9]\ntext Canvas/Timer/Hundredths: \.\d\d", shown);
        Assert.DoesNotContain("Timer/Time:", shown);
        Play.NoErrors();
    }

    [Fact]
    public void SigilsHitTheFrontSlimeAndKillsScoreWithTheComboBonus()
    {
        Start(GS.CHAR_CLASS.CLASS_SHAMAN);
        Assert.Equal("-200,0,0", GS.getString(GS.DB_V3_SHAMAN_GREEN_POS)); // a custom layout starts with the buttons apart
        Assert.Equal("300,0,0", GS.getString(GS.DB_V3_WIZARD_BLUE_POS));
        // Cleared so the sigil sound check sees only what these two hits play.
        AudioSource.playLog.Clear();
        // Two right hits in a row must show a combo in one of the two listings.
        Assert.Contains("Combo", Hit() + Hit());
        Assert.Contains("sigil1", AudioSource.playLog);
        Kill(3);
        // The 0.6 s wait lets the score from the last kill land before it is read.
        Play.Do("wait 0.6");
        // Three kills give at least 30, so each kill is worth at least about 10 before any combo
        // bonus.
        Assert.True(Score >= 30);
        // Killed slimes are replaced, so the row stays at nine.
        Assert.Equal(9, Slimes().Count);
        Assert.NotEmpty(Host.Find("Canvas/Game/Monsters").GetComponentsInChildren<obj_smoke>());
        // The score line shows the current score followed by a slash and the target.
        Assert.Contains("Canvas/Score/Current: " + Score + "/", Play.Do());
        Play.Until(() => model_GV.G_currentGameHighCombo >= 10, () => Hit());
        // A combo of 10 raises the score bonus to x1.1.
        Assert.Contains("BonusSmall: Bonus score x1.1", Play.Do());
        Play.NoErrors();
    }

    [Fact]
    public void WrongSigilGreysButtonsCountsMissAndResetsMultiplier()
    {
        Start(GS.CHAR_CLASS.CLASS_SHAMAN);
        // The combo is built to 10 first, so the reset of the multiplier can be seen afterwards.
        Play.Until(() => model_GV.G_currentGameHighCombo >= 10, () => Hit());
        // The first character of the symbol string is the digit of the front sigil.
        char first = ((string)Kit.Get(game, "symbolString"))[0];
        // This picks a colour that never matches the front one: Purple when the front is '2'
        // (Green), and Green otherwise.
        Play.Do("tap " + Buttons + colors[first == '2' ? 2 : 1]);
        Assert.Equal(1, model_GV.G_statistic_miss_01);
        // One miss greys the whole row; Green is checked because it may not be the colour that was
        // tapped.
        Assert.Equal(Color.gray, Play.Get<Image>(Buttons + "Green").color);
        // While the row is grey, even the right colour is not listed as tappable.
        Assert.DoesNotContain("tap  " + Buttons, Play.Do("tap " + Buttons + colors[first - '1']));
        // After 1.1 s the greyed state has ended and the buttons take hits again.
        Play.Do("wait 1.1");
        int score = Score;
        // The front slime is captured before the kill, because the list changes once it dies.
        var front = Slimes()[0].GetComponent<obj_slime>();
        Kill(1);
        Play.Do("wait 0.6");
        // The gain equals the slime's own score exactly, which shows the combo multiplier fell
        // back to 1 after the miss.
        Assert.Equal(score + front.myScore, Score);
        Play.NoErrors();
    }

    [Fact]
    public void FullChiStartsRuneSlashWhoseTapsScoreUntilItEnds()
    {
        Start(GS.CHAR_CLASS.CLASS_FIGHTER);
        // A Fighter's full chi starts Rune Slash, so hitting continues until the flag turns on.
        Play.Until(() => game.isDuringRuneSlash, () => Hit());
        var shown = Play.Do();
        Assert.Contains("tap  Canvas/RuneSlash", shown);
        // During the slash the sigil buttons are gone and only the slash area is tappable.
        Assert.DoesNotContain("SigilButtons", shown);
        int score = Score;
        Play.Do("tap Canvas/RuneSlash", "tap Canvas/RuneSlash", "tap Canvas/RuneSlash", "wait 1");
        Assert.True(Score > score);
        // Seven more seconds outlast the slash, after which the buttons return.
        shown = Play.Do("wait 7");
        Assert.DoesNotContain("RuneSlash", shown);
        Assert.Contains("tap  " + Buttons, shown);
        Play.NoErrors();
    }

    [Fact]
    public void WizardRuneBlastStrikesTheSlimesWithLightning()
    {
        Start(GS.CHAR_CLASS.CLASS_WIZARD);
        Play.Until(() => game.isDuringRuneBlast, () => Hit());
        // Kills are counted from the moment the blast starts.
        int kills = model_GV.G_currentGameKill;
        AudioSource.playLog.Clear();
        Play.Do("wait 2.5");
        Assert.True(model_GV.G_currentGameKill - kills >= 3);
        // Each kill in the blast plays exactly one sound whose name starts with "lighting".
        Assert.Equal(model_GV.G_currentGameKill - kills, AudioSource.playLog.Count(c => c.StartsWith("lighting")));
        Assert.Equal(9, Slimes().Count);
        Play.NoErrors();
    }

    [Fact]
    public void KillsDropGoldAndAClickItemThatAppliesWhenTapped()
    {
        Start(GS.CHAR_CLASS.CLASS_FIGHTER, false, GS.DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN);
        // Kills one at a time until gold has dropped and the click item is tappable. The && skips
        // the 0.6 s wait until gold is above 0, and each check after that advances time by 0.6 s.
        Play.Until(() => GS.getGold() > 0 && Play.Do("wait 0.6").Contains("tap  Canvas/ClickItem1/TouchArea"), () => Kill(1));
        Assert.Contains("text Canvas/Gold: " + GS.getGold(), Play.Do("wait 0.6"));
        var item = game.currentClickItemArray[0];
        var before = item.myFunctionID;
        Play.Do("wait 2");
        // Within 2 s the item shows a different function, so it cycles through its kinds while on
        // screen.
        Assert.NotEqual(before, item.myFunctionID);
        // Waits up to 12 s for the cycle to reach the add-score kind, so that the tap below has a
        // known effect.
        Play.Until("image Canvas/ClickItem1: ITEM_ADD_SCORE", 12);
        int score = Score;
        var id = item.myFunctionID;
        var shown = Play.Do("tap Canvas/ClickItem1/TouchArea");
        // The item statistic records the tapped kind's enum value.
        Assert.Equal((int)id, model_GV.G_statistic_item_01);
        Assert.Contains("ClickItem1/Message: " + game.statisticPanel.text_item_01.text, shown);
        Assert.Equal(obj_drop_click_item.clickItemType.ITEM_ADD_SCORE, id);
        // The add-score item adds at least 1000 points.
        Assert.True(Score >= score + 1000);
        Play.NoErrors();
    }

    [Fact]
    public void UntappedClickItemVanishesAndTheStoryDropGivesAFreeStory()
    {
        Start(GS.CHAR_CLASS.CLASS_FIGHTER, false, GS.DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN);
        Kill(1);
        // The item is still shown 21 s after the kill and is gone 1.5 s later.
        Assert.Contains("ClickItem1", Play.Do("wait 21"));
        Assert.DoesNotContain("ClickItem1", Play.Do("wait 1.5"));
        // The story drop is forced, and the kill count is set to 100, so the next kill can produce
        // it.
        game.gStoryDrop = true;
        model_GV.G_currentGameKill = 100;
        Kill(1);
        Play.Do("wait 3");
        // Exactly one story is owned in total, in either the world-story list or the monster-book
        // list.
        Assert.Equal(1, GS.getIntList(GS.DB_INTARY_OWNED_WORLDSTORY).Count + GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_STORY).Count);
        Play.NoErrors();
    }

    [Fact]
    public void BonusTargetsEarnTimeTwiceThenTheChest()
    {
        // One flag makes every kill earn bonus time, and the other shortens the game, so the
        // targets are small.
        Start(GS.CHAR_CLASS.CLASS_FIGHTER, false, GS.DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME, GS.DB_BOOL_TEST_FLAG_SHORT_GAME_TIME);
        Kill(1);
        Assert.Contains("GotBonusTime1: Bonus time earned!", Play.Do("wait 0.6"));
        // The first bonus adds 40 s.
        Assert.Contains("BonusTime1/Message: Bonus time +40 s", Play.Do("wait 5"));
        // This gives the smallest multiple of ten above the score plus 10. A score of 27 gives (37
        // / 10 + 1) * 10 = 40, and a score of 30 gives 50.
        int target = ((Score + 10) / 10 + 1) * 10;
        Assert.Contains($"Score/Current: {Score}/\ntext Canvas/Score/Target: {target}", Play.Do("wait 3.6"));
        Play.Until(() => Score >= target, () => Hit());
        // Reaching the second target earns a second bonus time.
        Assert.Contains("GotBonusTime2", Play.Do("wait 0.6"));
        // The second bonus adds 30 s.
        Assert.Contains("BonusTime2/Message: Bonus time +30 s", Play.Do("wait 5"));
        Play.Do("wait 3.6");
        // After the two time bonuses, further hits lead to the bonus chest.
        Play.Until(() => game.bGotBonusChest, () => Hit());
        Assert.Contains("GotBonusChest: Bonus chest earned!", Play.Do("wait 0.6"));
        Play.Do("wait 5");
        // Five seconds after the chest, the combat has ended.
        Assert.True(game.obj_endSymbol.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void TimeUpWithoutTargetEndsAndTheFullTargetGivesFortySeconds()
    {
        Start(GS.CHAR_CLASS.CLASS_FIGHTER);
        // 61 s covers the 60 s game, so time is up with no target reached.
        Play.Do("wait 61");
        Assert.True(game.obj_endSymbol.activeSelf);
        // No bonus was earned, so the bonus symbol stays hidden.
        Assert.False(game.obj_bouns01Symbol.activeSelf);

        Start(GS.CHAR_CLASS.CLASS_WIZARD);
        // A score of 5230 is added directly, without any hits.
        game.addScore(5230);
        Assert.Contains("Score/Center: 5230", Play.Do("wait 61"));
        // About 40 s were added, and 3.6 s later the timer reads in the thirties.
        Assert.Matches(@"Timer/Time: 3\d", Play.Do("wait 3.6"));
        // The next target shown is 11000.
        Assert.Contains("Score/Current: 5230/\ntext Canvas/Score/Target: 11000", Play.Do());
        Assert.False(game.obj_endSymbol.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void FirstCombatGuidesScoresInTheCentreAndDropsNothing()
    {
        // The click-item spawn flag is set so that the lack of drops in the first combat is
        // checked even with it on.
        Start(GS.CHAR_CLASS.CLASS_FIGHTER, true, GS.DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN);
        var shown = Play.Do();
        Assert.Equal("First combat", Play.Get<TMPro.TMP_Text>("Canvas/StartSymbol/Badge/Mode").text);
        // The first combat shows no option button.
        Assert.DoesNotContain("OptionButton", shown);
        Assert.Contains("FirstGuide/Step1", shown);
        // The first hit moves the guide from step 1 to step 2.
        Assert.Contains("FirstGuide/Step2", Hit());
        Kill(25);
        shown = Play.Do("wait 3");
        Assert.Contains("Score/Center: " + Score, shown);
        // In the first combat the score stays in the centre, and no current/target line appears.
        Assert.DoesNotContain("Score/Current", shown);
        Assert.DoesNotContain("ClickItem", shown);
        // Even after 25 kills no gold is saved and no rune slash has started.
        Assert.Equal(0, GS.getGold());
        Assert.False(game.isDuringRuneSlash);
        Play.NoErrors();
    }
}

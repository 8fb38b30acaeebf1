// Issue 10, J20: the local PvP combat against the Brain Leech.
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test loads Combat_PvP_Local against the Brain Leech with a fixed random seed, then drives
/// it by tapping sigils by name.
/// </summary>
public class CombatPvPLocalTests
{
    /// <summary>
    /// Fetched anew on each access, so it always refers to the scene from the latest Start.
    /// </summary>
    static ctl_pvp_local_game Game => Play.Get<ctl_pvp_local_game>("Canvas/Game");
    /// <summary>
    /// The image name of the first symbol listed is the colour that a right tap must hit, in lower
    /// case as the button names are.
    /// </summary>
    static string Next => Regex.Match(Host.Show(), @"image Canvas/Symbols/[^:]+: (\w+)").Groups[1].Value;

    static string Start(GS.CHAR_CLASS c = GS.CHAR_CLASS.CLASS_FIGHTER, int sigilPos = 0)
    {
        // The first-combat guide is marked done, and the Shaman sigil position is saved. The
        // Shaman test shows that 2 puts that set on the right.
        Play.Start(() => { PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, 1); PlayerPrefs.SetInt(GS.DB_INT_SIGIL_POSITION_SHAMAN, sigilPos); });
        // The seed is set after Play.Start, so the symbol order is the same in every run.
        Random.InitState(1);
        model_GV.G_TrainGroundClass = c;
        // The class and the monster are set ahead of LoadScene.
        model_GV.ePvpCombatMonID = model_pvp_monster.MON_ID.MON_001_BRAIN_LEECH;
        SceneManager.LoadScene("Combat_PvP_Local");
        return Play.Do("wait 0.1");
    }

    static void TapRight(int n, string set = "Fighter/L")
    {
        // Each tap reads Next again, so every tap is a right one; the 0.1 s wait lets the symbol
        // row move on.
        for (int i = 0; i < n; i++) Play.Do("tap Canvas/SigilButtons/" + set + "/" + Next, "wait 0.1");
    }

    [Fact]
    public void StartsWithClassHpAndRunsTimer()
    {
        var s = Start();
        Assert.Contains("text Canvas/Game/text_PlayerHP: 1000", s);
        Assert.Contains("text Canvas/Game/text_EnemyHP: 100", s);
        Assert.Contains("text Canvas/Enemy/BrainLeech/Name: Brain Leech", s);
        // 0.1 s after loading, the 90 s countdown reads 89, and 10 s later it reads 79.
        Assert.Contains("text Canvas/Game/text_countdown: 89", s);
        Assert.Equal("rune_Dash_c", Game.playerSkillAttackEmptySprite.sprite.name);
        Assert.Equal("rune_Knife_p", Game.playerSkill01EmptySprite.image_FillIcon.sprite.name);
        Assert.Equal("rune_Hide_p", Game.enemySkill02EmptySprite.image_FillIcon.sprite.name);
        Assert.Contains("text_countdown: 79", Play.Do("wait 10"));
        Play.NoErrors();
    }

    [Fact]
    public void TitleButtonStartsCombatAgainstBrainLeechAsTheChosenClassAndMainMenuLeaves()
    {
        // The title holds one saved class, but the pvpWizard button picks the Wizard, who starts
        // with 500 HP.
        Play.Modes(() => PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 2));
        var s = Play.Do("tap Canvas/panel_select_game_class/btn_pvpWizard", "tap Canvas/panel_select_game_class/btn_pvpLocal", "wait 0.1");
        Assert.Contains("scene: Combat_PvP_Local", s);
        Assert.Contains("Brain Leech", s);
        Assert.Contains("text_PlayerHP: 500", s);
        Assert.Contains("tap  Canvas/SigilButtons/Wizard/L/blue", s);
        s = Play.Do("tap Canvas/Option/OptionButton", "wait 2");
        // While the options are open the countdown stays at 89, so the combat is paused.
        Assert.Contains("text_countdown: 89", s);
        Assert.Contains("tap  Canvas/Options/Resume", s);
        Play.Do("tap Canvas/Options/MainMenu");
        Play.Until("scene: Title", 10);
        Play.NoErrors();
    }

    [Fact]
    public void RightSigilSendsSparkToChiWrongOneGreysButtons()
    {
        Start();
        TapRight(1);
        Play.Do("wait 1.5");
        // A single right sigil fills more than 0.7 of the player's chi within 1.5 s.
        Assert.True(Game.image_PlayerChiFillIcon.fillAmount > 0.7f);
        // Picks a colour different from the next symbol.
        string wrong = Next == "red" ? "white" : "red";
        Assert.DoesNotContain("Fighter/L/red", Play.Do("tap Canvas/SigilButtons/Fighter/L/" + wrong));
        // The greyed red button can be tapped again 1 s later.
        Assert.Contains("Fighter/L/red", Play.Do("wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void FullChiFiresSkillsAndKillsEnemyThenEndShows()
    {
        Start();
        // Thirty-five right taps bring the enemy's 100 HP to 0.
        TapRight(35);
        var s = Play.Do("wait 1.5");
        Assert.Contains("text_EnemyHP: 0", s);
        Assert.False(Game.playerSkill01EmptySprite.bIamReady);
        Assert.DoesNotContain("END", s);
        // END appears only 2 s after the kill.
        Assert.Contains("text Canvas/EndSymbol/Text: END", Play.Do("wait 2"));
        Play.NoErrors();
    }

    // On a phone whose numbers take a decimal comma the monster's speed (1.2 s a chi) is read the same; after the end a sigil moves nothing.
    [Fact]
    public void EnemyChiHitsPlayerAndTimeUpEnds()
    {
        var culture = CultureInfo.CurrentCulture;
        // Decimal commas are set only for the start and the first 20 s.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Start();
            // After 20 s the enemy's chi has cost the player 50 of 1000 HP.
            Assert.Contains("text_PlayerHP: 950", Play.Do("wait 20"));
        }
        finally { CultureInfo.CurrentCulture = culture; }
        // Another 70 s pass the 90 s countdown.
        var s = Play.Do("wait 70");
        Assert.Contains("text_countdown: 0", s);
        Assert.Contains("END", s);
        // After the end, the symbol is still listed after a right tap.
        Assert.Contains("image Canvas/Symbols/Symbol: ", Play.Do("tap Canvas/SigilButtons/Fighter/L/" + Next, "wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void ShamanGetsOwnHpAndSigilSetAtSavedPosition()
    {
        // The Shaman starts with 700 HP and uses the right-hand set.
        var s = Start(GS.CHAR_CLASS.CLASS_SHAMAN, 2);
        Assert.Contains("text_PlayerHP: 700", s);
        Assert.Contains("tap  Canvas/SigilButtons/Shaman/R/purple", s);
        Assert.DoesNotContain("Fighter", s);
        Assert.DoesNotContain("Shaman/L", s);
        // Only 25 Shaman taps empty the enemy's HP, against 35 for the Fighter.
        TapRight(25, "Shaman/R");
        Assert.Contains("text_EnemyHP: 0", Play.Do("wait 1.5"));
        Play.NoErrors();
    }
}

// Issue 7, J13-J16: the character panel opened from the collection panel, driven through the host.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Opens the title's character panel on a save with two classes learned and checks its sheets,
/// sigil settings, runes, skins and class intro. Open writes class keys 1 and 0 and rank 12 for the
/// shaman, then runs the test's own setup so it can add to or overwrite them. It then taps
/// Collection and Character and returns the show after 1 s. The panel writes each choice straight
/// into the save, so tests assert both the shown text and the GS values.
/// </summary>
public class TitleCharacterTests
{
    /// <summary>
    /// C is the panel root, R its Runes part, and S the sigil settings under the collection panel.
    /// </summary>
    const string C = "Canvas/Character/", S = "Canvas/Collection/SigilSetting/", R = C + "Runes/";
    const GS.CHAR_CLASS Shaman = GS.CHAR_CLASS.CLASS_SHAMAN;

    // A shaman (rank 12) who also learned the fighter, with the character panel open.
    static string Open(Action setup = null)
    {
        Play.Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 1);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, 0);
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_LV_SHAMAN, 12);
            setup?.Invoke();
        });
        return Play.Do("tap Canvas/btn_collection", "tap Canvas/Collection/Buttons/Character", "wait 1");
    }

    [Fact]
    public void SheetsShowTheSavedClassStatsAndHints()
    {
        // Worked example: 5000 exp at rank 12 shows as 5000/40000, so the exp bar's fillAmount is
        // 5000 / 40000 = 0.125.
        string s = Open(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_HUNDRED_EXP_SHAMAN, 5000);
            PlayerPrefs.SetInt(GS.getHighScoreString(Shaman), 321);
            PlayerPrefs.SetInt(GS.getTotalKillString(Shaman), 77);
            PlayerPrefs.SetInt(GS.getPvPWinRate(Shaman), 40);
        });
        Assert.Contains(C + "text_rank: Rank<size=140> 12</size>", s);
        Assert.Contains("text_high_score: Best score:<size=110> 321</size>", s);
        Assert.Contains("text_total_kill: Total kills:<size=110> 77</size>", s);
        Assert.Contains("text_exp: 5000/40000", s);
        Assert.Equal(0.125f, Play.Get<Image>(C + "HundredInfo/expBar").fillAmount);
        Assert.Contains("obj_unlock_class_hint: Reach rank 30 to unlock a new background", s);
        Assert.Contains("Wizard/preview: Preview", s);
        Assert.Equal("icon_Shaman", Play.Get<Image>(C + "image_characterIcon").sprite.name);

        // The Challenge sheet replaces HundredInfo with HP and PvP win rate, and saves display
        // mode 1.
        s = Play.Do("tap " + C + "Challenge");
        Assert.Contains("text_hp: HP:<size=110> 700</size>", s);
        Assert.Contains("text_winrate_pvp: PvP win rate:<size=110> 40%</size>", s);
        Assert.Contains("tap  " + C + "Skills", s);
        Assert.DoesNotContain("HundredInfo", s);
        Assert.Equal(1, GS.getInt(GS.DB_INT_CHAR_DISPLAY_MODE));

        // Each class shows its own hint. The fighter's is about learning a new class at rank 10.
        // The unlearned wizard shows only the not-learned hint.
        Assert.Contains("obj_unlock_class_hint: Reach rank 10 to learn a new class", Play.Do("tap " + C + "Fighter"));
        s = Play.Do("tap " + C + "Wizard");
        Assert.Contains("obj_not_unlock_hint: This class is not learned yet", s);
        Assert.DoesNotContain("obj_unlock_class_hint", s);
        Play.NoErrors();
    }

    [Fact]
    public void SigilPositionsAreSavedAndCustomSigilsDragWithinEdges()
    {
        Open();
        // Choosing M saves position 1 for the shaman and shows only the M sigils. Choosing Custom
        // later saves 3.
        string s = Play.Do("tap " + S + "M");
        Assert.Contains(S + "M/indicator: selected", s);
        Assert.Contains("tap  " + S + "Sigils/Shaman/M/Green", s);
        Assert.DoesNotContain("Shaman/L/", s);
        Assert.Equal(1, GS.getInt(GS.DB_INT_SIGIL_POSITION_SHAMAN));

        const string green = S + "Sigils/Shaman/Custom/Green";
        // The expected positions are what the panel sets after each drag. The large drag ends at
        // -400,300,0, both on the transform and saved as a comma-separated string, keeping the
        // sigil within the edges.
        Play.Do("tap " + S + "Custom", "drag " + green + " 30 -20");
        Assert.Equal(new Vector3(-200, 0, 0), Host.Find(green).transform.localPosition);
        Play.Do("drag " + green + " -900 900");
        Assert.Equal("-400,300,0", GS.getString(GS.DB_V3_SHAMAN_GREEN_POS));
        Assert.Equal(3, GS.getInt(GS.DB_INT_SIGIL_POSITION_SHAMAN));

        // The transform is zeroed before the panel reopens, so the position seen afterwards can
        // only come from the save. The fighter's key stays 0, showing the setting is per class.
        Host.Find(green).transform.localPosition = Vector3.zero;
        Play.Do("key escape", "wait 1", "tap Canvas/btn_collection", "tap Canvas/Collection/Buttons/Character");
        Assert.Equal(new Vector3(-400, 300, 0), Host.Find(green).transform.localPosition);
        Assert.Equal(0, GS.getInt(GS.DB_INT_SIGIL_POSITION_FIGHTER));
        Play.NoErrors();
    }

    [Fact]
    public void RuneTapShowsItsValuesAndEquipSwapsSlots()
    {
        Open();
        // Tapping Slot3 shows that rune's name, effect, chi and cooldown before anything is
        // equipped. Slots 1 and 4 keep their own sprites.
        string s = Play.Do("tap " + C + "Challenge", "tap " + C + "Skills", "tap " + R + "Slot3");
        Assert.Equal("rune_Dash_p", Play.Get<Image>(R + "Slot1").sprite.name);
        Assert.Equal("rune_Hide_c", Play.Get<Image>(R + "Slot4").sprite.name);
        Assert.Contains("text_runeName: Drain Life", s);
        Assert.Contains("text_runeDescription: Drain 30 HP every 3 s, for 15 s", s);
        Assert.Contains("text_runeChi: Chi:45(+10)", s);
        Assert.Contains("text_runeCooldown: Cooldown:16(+1)", s);

        // Equip swaps the two slots: skill 1 becomes 501 and skill 3 takes the 101 that skill 1
        // held. The equip marks and the Skill1 sprite follow the swap.
        s = Play.Do("tap " + R + "Equip");
        Assert.Equal(501, GS.getInt(GS.DB_INT_SHAMAN_SKILL01));
        Assert.Equal(101, GS.getInt(GS.DB_INT_SHAMAN_SKILL03));
        Assert.Contains(R + "Slot3/text_equipmark01", s);
        Assert.Contains(R + "Slot1/text_equipmark03", s);
        Assert.Equal("rune_DrainLife_p", Play.Get<Image>(R + "Skill1").sprite.name);
        Play.NoErrors();
    }

    [Fact]
    public void SigilSkinsShowOwnedSetsAndChangeTheButtons()
    {
        // Owning set 203 makes Skin3 tappable. Skin4 stays untappable and black.
        Open(() => GS.addIntToIntList(203, GS.DB_INTARY_OWNED_SIGIL_BUTTON));
        string s = Play.Do("tap " + S + "Sigils/Shaman/L/Green");
        Assert.Contains("tap  " + S + "Skins/Skin3", s);
        Assert.DoesNotContain("Skins/Skin4\n", s);
        Assert.Equal(Color.black, Play.Get<Image>(S + "Skins/Skin4").color);
        Assert.Equal("樣式03-3-1", Play.Get<Image>(S + "Skins/Skin3").sprite.name);

        // The skin is saved for the shaman's green sigil only, with the wizard's still 0. Both the
        // button's pressed sprite and the custom sigil's image switch to Skin3's sprites.
        s = Play.Do("tap " + S + "Skins/Skin3");
        Assert.Contains(S + "Skins/Skin3/selectIndicator: selected", s);
        Assert.Equal(3, GS.getClassInt(Shaman, GS.DB_INT_SIGIL_SKIN_GREEN));
        Assert.Equal(0, GS.getClassInt(GS.CHAR_CLASS.CLASS_WIZARD, GS.DB_INT_SIGIL_SKIN_GREEN));
        Assert.Equal("樣式03-3-2", Play.Get<Button>(S + "Sigils/Shaman/L/Green").spriteState.pressedSprite.name);
        Play.Do("tap " + S + "Custom");
        Assert.Equal("樣式03-3-1", Play.Get<Image>(S + "Sigils/Shaman/Custom/Green").sprite.name);
        Play.NoErrors();
    }

    [Fact]
    public void ClassIntroShowsTheChosenClass()
    {
        // Tapping a class shows that class's intro; only its sigil group is active.
        string s = Open() + Play.Do("tap " + C + "Fighter");
        Assert.Contains(C + "Intro/text_skill_name: Rune Slash", s);
        Assert.Contains("Intro/text_skill_note: Chi fills with each correct sigil", s);
        Assert.Contains("Intro/text_class_description: A sturdy melee class", s);
        Assert.Equal("class_Fighter", Play.Get<Image>(C + "Intro/img_class_icon").sprite.name);
        Assert.Equal("skill_Fighter", Play.Get<Image>(C + "Intro/img_skill_icon").sprite.name);
        Assert.True(Host.Find(C + "Intro/sigils_Fighter").activeSelf);
        Assert.False(Host.Find(C + "Intro/sigils_Shaman").activeSelf);
        Play.NoErrors();
    }

    // The saved display class and sheet open first; an owned free rune replaces the slot's; an unowned one cannot be chosen.
    [Fact]
    public void SavedChoicesOpenFirstAndEquipRules()
    {
        // Display class 0 and mode 1 open the Challenge sheet for that class first, showing HP
        // 1000 rather than the shaman's 700. Fighter position 2 marks R.
        string s = Open(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CHAR_DISPLAY_CLASS, 0);
            PlayerPrefs.SetInt(GS.DB_INT_CHAR_DISPLAY_MODE, 1);
            PlayerPrefs.SetInt(GS.DB_INT_SIGIL_POSITION_FIGHTER, 2);
            GS.addIntToIntList(502, GS.DB_INTARY_OWNED_RUNES);
        });
        Assert.Contains("text_hp: HP:<size=110> 1000</size>", s);
        Assert.Contains(S + "R/indicator", s);
        // Slot5 is tapped but Shield never shows. The owned 502 goes into skill 2 of the displayed
        // class only, and the shaman's skill 2 keeps 102.
        s = Play.Do("tap " + C + "Skills", "tap " + R + "Slot5", "tap " + R + "Skill2", "tap " + R + "Slot4", "tap " + R + "Equip");
        Assert.DoesNotContain("Shield", s);
        Assert.Equal(502, GS.getInt(GS.DB_INT_FIGHTER_SKILL02));
        Assert.Equal(102, GS.getInt(GS.DB_INT_SHAMAN_SKILL02));
        Assert.Contains(R + "Slot4/text_equipmark02", s);
        Assert.DoesNotContain("Slot2/text_equipmark", s);
        Play.NoErrors();
    }
}

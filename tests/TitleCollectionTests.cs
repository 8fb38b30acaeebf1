// Issue 6, J7-J12: the title's collection panels, driven through the host.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Opens each of the title's collection panels on a shaman save whose owned lists are written
/// beforehand, then checks cell labels, NEW marks, detail pages, percentages and the choices saved.
/// Open runs the test's setup after writing the class, taps Collection and the given panel button,
/// and returns the show after 1 s. The show names sibling clones by index: Cell(Clone) is the
/// first, and Cell(Clone)[3] is the fourth, whose number reads No.004. Viewing entries empties the
/// matching new-list in the save.
/// </summary>
public class TitleCollectionTests
{
    // A shaman's title with the given save, its collection panel open, then `panel` opened from it.
    static string Open(string panel, Action setup)
    {
        Play.Title(() =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, (int)GS.CHAR_CLASS.CLASS_SHAMAN);
            setup();
        });
        return Play.Do("tap Canvas/btn_collection", "tap Canvas/Collection/Buttons/" + panel, "wait 1");
    }

    /// <summary>
    /// Own replaces the whole saved list with exactly these ids; it does not add to what is there.
    /// </summary>
    static void Own(string key, params int[] ids) => GS.saveIntList(new List<int>(ids), key);

    [Fact]
    public void MonsterBookShowsOwnedEntriesAndViewingClearsNew()
    {
        string s = Open("MonsterBook", () =>
        {
            // Story ids 1 and 2, image id 4, and new ids 2 and 4. The cells, detail pages and NEW
            // marks below follow from these lists.
            Own(GS.DB_INTARY_OWNED_MONSTERBOOK_STORY, 1, 2);
            Own(GS.DB_INTARY_OWNED_MONSTERBOOK_IMAGE, 4);
            Own(GS.DB_INTARY_OWNED_NEW_MONSTERBOOK, 2, 4);
        });
        const string list = "Canvas/MonsterBook/BeastList/Cell(Clone)", d = "Canvas/MonsterBookDetail/";
        Assert.Contains(list + "/label_name: Rat", s);
        // The fourth cell, id 4, has only its image owned. Its name shows ??? and the show lists
        // no tap for it.
        Assert.Contains(list + "[3]/label_name: ???", s);
        Assert.Contains(list + "[3]/label_no: No.004", s);
        Assert.DoesNotContain("tap  " + list + "[3]\n", s);
        // NEW marks appear on the Beast tab, the collection button and the cell for id 2, but not
        // on id 1's cell or the Magic tab.
        foreach (var lit in new[] { "MonsterBook/Beast/new", "Buttons/MonsterBook/new", "Cell(Clone)[1]/label_new" }) Assert.Contains(lit + ": NEW", s);
        Assert.DoesNotContain("Magic/new", s);
        Assert.DoesNotContain("Cell(Clone)/label_new", s);

        s = Play.Do("tap " + list + "[1]");
        Assert.Contains(d + "text_name: Giant Rat", s);
        Assert.Contains(d + "text_description: M002_D", s);
        Assert.True(Play.Get<Image>(d + "image_default").enabled);
        // Next skips unowned id 3 and goes to Badger. With only its image owned, its description
        // reads ??? while its portrait and speech show.
        s = Play.Do("tap " + d + "Next");
        Assert.Contains("text_name: Badger", s);
        Assert.Contains("text_description: ???", s);
        Assert.Contains("text_speak: \"M004_Speak\"", s);
        Assert.Equal("M004", Play.Get<Image>(d + "image_portrait").sprite.name);
        // Next from the last owned entry wraps to Rat, which has no image, so image_noimg is
        // shown. Previous goes back.
        Assert.Contains("text_name: Rat", Play.Do("tap " + d + "Next"));
        Assert.True(Host.Find(d + "image_noimg").activeSelf);
        Assert.Contains("text_name: Badger", Play.Do("tap " + d + "Previous"));

        // Closing the detail clears every NEW mark and empties the saved list, including id 4,
        // which was reached only through Next.
        s = Play.Do("tap " + d + "Close", "wait 1");
        Assert.DoesNotContain("MonsterBookDetail", s);
        Assert.DoesNotContain("NEW", s);
        Assert.Empty(GS.getIntList(GS.DB_INTARY_OWNED_NEW_MONSTERBOOK));
        Play.NoErrors();
    }

    [Fact]
    public void WorldStoriesShowOwnedTitlesAndViewingClearsNew()
    {
        string s = Open("WorldStory", () =>
        {
            // Ids 1 and 3 fall in the God list and 1001 in Geography, so only the Geography tab
            // and the collection button carry NEW.
            Own(GS.DB_INTARY_OWNED_WORLDSTORY, 1, 3, 1001);
            Own(GS.DB_INTARY_OWNED_NEW_WORLDSTORY, 1001);
        });
        Assert.Contains("GodList/Cell(Clone)/label_name: WORLDSTORY_0001_N", s);
        Assert.Contains("GodList/Cell(Clone)[1]/label_name: ???", s);
        Assert.DoesNotContain("God/new", s);
        Assert.Contains("WorldStory/Geography/new: NEW", s);
        Assert.Contains("Buttons/WorldStory/new: NEW", s);

        // The cell at index 2 is id 3, since ids come in order and unowned id 2 shows ???.
        s = Play.Do("tap Canvas/WorldStory/GodList/Cell(Clone)[2]");
        Assert.Contains("WorldStoryDetail/text_description: WORLDSTORY_0003_D", s);
        Assert.Contains("GeographyList/Cell(Clone)/label_new: NEW", Play.Do("tap Canvas/WorldStoryDetail/Close", "tap Canvas/WorldStory/Geography", "wait 1"));
        Assert.DoesNotContain("NEW", Play.Do("tap Canvas/WorldStory/GeographyList/Cell(Clone)", "tap Canvas/WorldStoryDetail/Close", "wait 1"));
        Assert.Empty(GS.getIntList(GS.DB_INTARY_OWNED_NEW_WORLDSTORY));
        Play.NoErrors();
    }

    [Fact]
    public void CollectionRatesShowTheSharesHeld()
    {
        string s = Open("Rates", () =>
        {
            Own(GS.DB_INTARY_OWNED_BADGET_ADJ, 2, 5);
            Own(GS.DB_INTARY_OWNED_MONSTER_SKIN, 1, 2, 101);
            Own(GS.DB_INTARY_OWNED_WORLDSTORY, 1, 3, 1001);
        });
        // Each share is held / total, formatted with P1 as the panel does. For example, 3 of 24
        // skins gives the slider 0.125. No story list is written, so the monster-book text share
        // is 0, and the sigil share expects 6 of 90 with nothing written for it.
        Assert.Contains("text_percent_sigil: " + (6 / 90f).ToString("P1"), s);
        Assert.Contains("text_percent_badget_adj: " + (2 / 99f).ToString("P1"), s);
        Assert.Contains("text_percent_monster_skin: " + (3 / 24f).ToString("P1"), s);
        Assert.Contains("text_percent_monbook_text: " + 0f.ToString("P1"), s);
        Assert.Contains("text_percent_worldstory: " + (3 / 199f).ToString("P1"), s);
        Assert.Equal(3 / 24f, Play.Get<Slider>("Canvas/Rates/image_percent_monster_skin").value, 4);
        Play.NoErrors();
    }

    [Fact]
    public void BadgesSelectOwnedWordAndTitleForEachClass()
    {
        string s = Open("Badges", () =>
        {
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, (int)GS.CHAR_CLASS.CLASS_FIGHTER);
            Own(GS.DB_INTARY_OWNED_BADGET_ADJ, 2, 5);
            Own(GS.DB_INTARY_OWNED_BADGET_TITLE, 7);
            // The fighter's saved prefix is 2, while the shaman has none. The checks below read
            // each class's title separately.
            GS.saveClassInt(GS.CHAR_CLASS.CLASS_FIGHTER, 2, GS.DB_INT_TITLE_PREFIX);
        });
        const string words = "Canvas/Badges/Words/Cell(Clone)";
        // Reads whether a word cell's select indicator is on.
        Func<int, bool> marked = i => Play.Get<ReuseScroller.badgetADJCell>($"{words}[{i}]").mySelectIndicator.enabled;
        Assert.Contains("tap  Canvas/Badges/Fighter\n", s);
        Assert.DoesNotContain("tap  Canvas/Badges/Wizard\n", s);
        // Word cells run ADJ_001 upward by index. The unowned fifth word shows ??? with a black
        // icon.
        Assert.Contains(words + "[4]/label_name: ADJ_005", s);
        Assert.Contains(words + "[5]/label_name: ???", s);
        Assert.Equal(Color.black, Play.Get<ReuseScroller.badgetADJCell>(words + "[5]").image_badgetIcon.color);

        // The tap on the unowned word comes last and changes nothing: the prefix stays ADJ_005 and
        // the title stays TITLE_007.
        s = Play.Do($"tap {words}[4]", "tap Canvas/Badges/Titles/Cell(Clone)[6]", $"tap {words}[5]");
        Assert.Contains("text_prefix: ADJ_005", s);
        Assert.Contains("text_suffix: TITLE_007", s);
        Assert.Equal("ADJ_005 TITLE_007", model_GV.getPlayerTitle(GS.CHAR_CLASS.CLASS_SHAMAN));
        // The Fighter tab shows its saved prefix ADJ_002 with the second cell marked. No title is
        // saved for it, so it reads TITLE_000.
        Assert.Contains("text_prefix: ADJ_002", Play.Do("tap Canvas/Badges/Fighter"));
        Assert.True(marked(1) && !marked(4));
        Assert.Equal("ADJ_002 TITLE_000", model_GV.getPlayerTitle(GS.CHAR_CLASS.CLASS_FIGHTER));
        Play.NoErrors();
    }

    [Fact]
    public void MonsterSkinsEquipAnOwnedMonsterInTheChosenSlot()
    {
        string s = Open("MonsterSkins", () =>
        {
            Own(GS.DB_INTARY_OWNED_MONSTER_SKIN, 1, 2, 101);
            // SLIME_SHELL is saved as the first low-tier extra monster, so Equip1 shows it on
            // opening.
            GS.saveInt((int)model_monster.mID.SLIME_SHELL, GS.DB_INT_ADDITIONAL_MON_TIER01_1);
        });
        const string p = "Canvas/MonsterSkins/";
        // Owned SLIME_SWAMP is tappable. Unowned SLIME_THORNS is not, and is black.
        Assert.Contains("tap  " + p + "LowSlots/SLIME_SWAMP\n", s);
        Assert.DoesNotContain("tap  " + p + "LowSlots/SLIME_THORNS\n", s);
        Assert.Equal(Color.black, Play.Get<Image>(p + "LowSlots/SLIME_THORNS").color);
        Assert.Equal("SLIME_SHELL", Play.Get<Image>(p + "LowEquip/Equip1").sprite.name);

        // Picking Equip2 first makes the SLIME_SWAMP choice go to the second tier-1 key. The panel
        // then shows that monster's name, HP and kill score.
        s = Play.Do("tap " + p + "LowEquip/Equip2", "tap " + p + "LowSlots/SLIME_SWAMP");
        Assert.Equal((int)model_monster.mID.SLIME_SWAMP, GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_2));
        Assert.Equal("SLIME_SWAMP", Play.Get<Image>(p + "LowEquip/Equip2").sprite.name);
        Assert.Contains("text_mon_name: SLIME_SWAMP_N", s);
        Assert.Contains("text_mon_hp: HP:1", s);
        Assert.Contains("text_mon_score: Kill score:10", s);
        Assert.Contains("tap  " + p + "MedSlots/SLIME_METAL\n", Play.Do("tap " + p + "Med"));
        Play.NoErrors();
    }

    [Fact]
    public void BackgroundsChooseUnlockedOnesOnly()
    {
        string s = Open("Backgrounds", () =>
        {
            // Shaman rank 30 unlocks a background. Wizard rank 29 does not.
            GS.saveInt(30, GS.DB_INT_HUNDRED_LV_SHAMAN);
            GS.saveInt(29, GS.DB_INT_HUNDRED_LV_WIZARD);
        });
        const string p = "Canvas/panel_Background_CTL/";
        Assert.Contains(p + "background_slot_btn/selectIndicator: selected", s);
        Assert.Contains(p + "text_bg_name: BACKGROUNND_NAME_01", s);
        // The first slot is selected on opening. Slot 1's lock names the fighter, slot 3's the
        // wizard, and slot 2, the shaman's, has no lock.
        Assert.Contains(p + "background_slot_btn[1]/lock/Text: Fighter unlocks this background at rank 30", s);
        Assert.Contains(p + "background_slot_btn[3]/lock/Text: Wizard unlocks", s);
        Assert.DoesNotContain("background_slot_btn[2]/lock", s);
        Assert.DoesNotContain("tap  " + p + "background_slot_btn[3]\n", s);

        // Slot 2 is chosen, then locked slot 3 is tapped and changes nothing: setting 2 is saved,
        // and both the title background and the large preview show background_03.
        s = Play.Do("tap " + p + "background_slot_btn[2]", "tap " + p + "background_slot_btn[3]");
        Assert.Contains(p + "text_bg_name: BACKGROUNND_NAME_03", s);
        Assert.Contains(p + "background_slot_btn[2]/selectIndicator: selected", s);
        Assert.Contains(p + "text_bg_des: BACKGROUNND_DES_03", s);
        Assert.Equal(2, GS.getInt(GS.DB_INT_BACKGROUND_SETTING));
        Assert.Equal("background_03", Play.Get<Image>("Canvas/background").sprite.name);
        Assert.Equal("background_03", Play.Get<Image>(p + "imageBigBackground").sprite.name);
        Play.NoErrors();
    }
}

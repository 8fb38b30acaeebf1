// Title part (issue 6): the collection panel with the monster book, world stories, collection rates, badges, monster skins and backgrounds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Read by TitleCharacter, which hangs its Character button and sigil setting on this panel, so
    /// TitleCollection has to run first.
    /// </summary>
    static panel_Collection_CTL collectionPanel;
    /// <summary>
    /// Book's detail-close listeners target this, so it must be assigned before the first Book
    /// call.
    /// </summary>
    static panel_Option_CTL collectionOption;

    static partial void TitleCollection()
    {
        var coll = Kit.Add<panel_Collection_CTL>("Collection", canvas, false);
        collectionPanel = coll;
        // With null buttons, Fade makes only the close button. The panel is opened instead by the
        // title's collection button, which comes from TitleBase.
        coll.optionPanel = Fade(coll, null);
        coll.optionBtnPanel = Kit.Obj("Buttons", coll.transform);
        var buttons = coll.optionBtnPanel.transform;
        // panel_Option_CTL drives the NEW labels of the monster book and world story buttons; its Start hides these two
        var opt = collectionOption = coll.gameObject.AddComponent<panel_Option_CTL>();
        opt.btn_mainMenu = Kit.Obj("btn_mainMenu", coll.transform, false);
        opt.btn_restart = Kit.Obj("btn_restart", coll.transform, false);
        var open = title.btn_collection.GetComponent<Button>().onClick;
        open.AddPersistentListener(coll.optionPanel, "enabelPanel");
        open.AddPersistentListener(opt, "updateNewLabel");

        // Fade names the opener button after the book, here "MonsterBook". The Find on the next
        // line relies on that name.
        Book<panel_MonBook_CTL, monsterBookScrollController, ReuseScroller.monsterBookCell, panel_MonBookDetail>("MonsterBook",
            "monTypeSheetBtns", "monbookCTL", buttons, "Beast", "Magic", "Undead", "Humanoid", "Demon");
        opt.newLabel_Monsterbook = NewLabel(buttons.Find("MonsterBook"));
        Book<panel_WorldStory_CTL, worldStoryScrollController, ReuseScroller.worldStoryCell, panel_WorldStoryDetail>("WorldStory",
            "storyTypeSheetBtns", "storyCTL", buttons, "God", "Geography", "Race", "Legend", "Travel");
        opt.newLabel_Story = NewLabel(buttons.Find("WorldStory"));

        var rate = Kit.Add<panel_collection_rate>("Rates", canvas, false);
        // Rates, like the other panels, is a child of the canvas, not of the collection panel.
        // Only its opener button sits in the collection's button row.
        Fade(rate, buttons, "Rates", "setupCollectionRateDisplay");
        rate.monSkinCTL = Skins(buttons);
        Kit.Fill(rate);
        Badges(buttons);

        // The background panel and its four slots already exist from TitleBase. This step adds its
        // fade, its opener and its locks.
        var bg = backgroundPanel;
        Fade(bg, buttons, "Backgrounds", "setupDisplay");
        bg.imageSubBackground = title.imageBackground;
        bg.selectIndicator.gameObject.AddComponent<Text>().text = "selected";
        // backgrounds 2-4 open at rank UNLOCK_BACKGROUND_RANK of the fighter, shaman and wizard
        for (int i = 1; i < bg.bgSlotBtns.Length; i++)
        {
            var slot = bg.bgSlotBtns[i];
            var lockImage = Kit.Add<background_lock_image>("lock", slot.transform);
            lockImage.myClass = (GS.CHAR_CLASS)(i - 1);
            // Uses the slot's own Button, adding one if GetComponent finds none.
            lockImage.myBtn = slot.GetComponent<Button>() ?? slot.gameObject.AddComponent<Button>();
            lockImage.myText = Kit.Text("Text", lockImage.transform);
        }
    }

    static void Badges(Transform buttons)
    {
        var badge = Kit.Add<panel_Badget_CTL>("Badges", canvas, false);
        // The Badges button calls setupDisplay, then enabelPanel, then btn_Sheet_FirstClass.
        Fade(badge, buttons, "Badges", "setupDisplay", "btn_Sheet_FirstClass");
        // Both badge sprite arrays start empty. The badge art goes into the atlases
        // RegisterBadgeArt builds.
        badge.spriteArray_adj = new Sprite[0];
        badge.spriteArray_title = new Sprite[0];
        badge.charSheetBtns = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Each sheet button calls btn_Sheet_ plus its class name on the badge panel, for
            // example btn_Sheet_Shaman.
            var sheet = Kit.Button(classNames[i], badge.transform, badge, "btn_Sheet_" + classNames[i]).gameObject.AddComponent<btn_badget_sheet>();
            sheet.myClass = (GS.CHAR_CLASS)i;
            sheet.myText = Kit.Text("Text", sheet.transform, classNames[i]);
            badge.charSheetBtns[i] = sheet.transform;
        }
        badge.text_prefix = Kit.Text("text_prefix", badge.transform);
        badge.text_suffix = Kit.Text("text_suffix", badge.transform);
        badge.adjScrollCTL = BadgeList<badgetADJScrollController, ReuseScroller.badgetADJCell>("Words", badge);
        badge.titleScrollCTL = BadgeList<badgetTitleScrollController, ReuseScroller.badgetTitleCell>("Titles", badge);
        // The list-view fields point at the same GameObjects as the two scroll controllers.
        badge.adjBadgetListView = badge.adjScrollCTL.gameObject;
        badge.titleBadgetListView = badge.titleScrollCTL.gameObject;
        RegisterBadgeArt();
    }

    static void RegisterBadgeArt()
    {
        // Range(1, 99) yields 1 to 99. Each atlas therefore holds 99 names with three-digit
        // numbers, such as "adj_001" to "adj_099".
        foreach (var a in new[] { "adj", "title" })
            Resources.Register("Badget/atlas_badget_" + a, Kit.Sprites(Enumerable.Range(1, 99).Select(i => a + "_" + i.ToString("D3"))));
    }

    /// <summary>
    /// Each call makes its own "Cell" prefab. The list's cellPrefab and badgetCTL fields are set by
    /// name, and Kit.Set's result is returned as the list.
    /// </summary>
    static T BadgeList<T, TCell>(string name, panel_Badget_CTL badge) where T : MonoBehaviour where TCell : MonoBehaviour
    {
        var cell = Kit.Prefab("Cell");
        cell.AddComponent<Button>();
        Kit.Fill(cell.AddComponent<TCell>());
        var list = Kit.Add<T>(name, badge.transform, false);
        Kit.Set(list, "cellPrefab", cell);
        return Kit.Set(list, "badgetCTL", badge);
    }

    // The monster skins: per tier its eight additional monsters and its two equip slots.
    static monsterSkinCTL Skins(Transform buttons)
    {
        var skin = Kit.Add<monsterSkinCTL>("MonsterSkins", canvas, false);
        Fade(skin, buttons, "MonsterSkins", "setupInitDisplay");
        string[] tiers = { "Low", "Med", "High" }, slotFields = { "tier_low_slots", "tier_med_slots", "tier_high_slots" };
        skin.lvSheetBtns = new Transform[3];
        for (int t = 0; t < 3; t++)
        {
            skin.lvSheetBtns[t] = Kit.Button(tiers[t], skin.transform, skin, "btn_Sheet_" + tiers[t]).transform;
            Kit.Text("Text", skin.lvSheetBtns[t], tiers[t]);
            var slots = Kit.Obj(tiers[t] + "Slots", skin.transform, false);
            var equip = Kit.Obj(tiers[t] + "Equip", skin.transform, false);
            var arr = new mon_slot_btn[8];
            // The monster IDs are t * 100 + i + 1. The Low tier gets 1-8, Med gets 101-108 and
            // High gets 201-208.
            for (int i = 0; i < 8; i++) arr[i] = Slot(slots.transform, skin, (model_monster.mID)(t * 100 + i + 1), 0);
            Kit.Set(skin, slotFields[t], arr);
            // Fills tier01_objs to tier03_objs, each holding that tier's slot list and its equip
            // group.
            Kit.Set(skin, "tier0" + (t + 1) + "_objs", new[] { slots, equip });
            for (int n = 1; n <= 2; n++)
                Kit.Set(skin, "img_additional_monster0" + (t + 1) + "_" + n, Slot(equip.transform, skin, 0, n).GetComponent<Image>());
        }
        skin.selectIndicator = Kit.Add<Image>("selectIndicator", skin.transform).transform;
        skin.equipSlotIndicator = Kit.Add<Image>("equipSlotIndicator", skin.transform).transform;
        return Kit.Fill(skin);
    }

    static mon_slot_btn Slot(Transform parent, monsterSkinCTL skin, model_monster.mID id, int equipNumber)
    {
        // An equipNumber of 0 marks a list item, named after its ID and given a sprite of that
        // name. Any higher number marks an equip slot named "Equip" plus the number.
        var slot = Kit.Button(equipNumber > 0 ? "Equip" + equipNumber : id.ToString(), parent, null, null).gameObject.AddComponent<mon_slot_btn>();
        slot.skinCTL = skin;
        slot.myID = id;
        slot.myEquipSlotNumber = equipNumber;
        slot.isSlotItem = equipNumber == 0;
        if (equipNumber == 0) slot.GetComponent<Image>().sprite = new Sprite { name = id.ToString() };
        return slot;
    }

    // A panel's fade and close button (known to the back key); a button `label` among `buttons` calls the `open` methods and shows it.
    static ui_panel_fade Fade(Component panel, Transform buttons, string label = null, params string[] open)
    {
        var fade = panel.gameObject.AddComponent<ui_panel_fade>();
        var close = Kit.Button("Close", panel.transform, fade, "disablePanel");
        fade.myCloseBtn = close.gameObject.AddComponent<ui_close_button>();
        // The close button's uiCTL is whatever BackKey() returns.
        fade.myCloseBtn.uiCTL = BackKey();
        // With no button row, the panel is only opened from elsewhere. The collection panel is
        // opened by the title's button, and a book's detail window by its cells.
        if (buttons == null) return fade;
        // open[0] is indexed here, so any call with a button row must pass at least one method;
        // every such call does. That method goes to Kit.Button, while enabelPanel and any further
        // methods are added after it.
        var b = Kit.Button(label, buttons, panel, open[0]);
        Kit.Text("Text", b.transform, label);
        b.onClick.AddPersistentListener(fade, "enabelPanel");
        for (int i = 1; i < open.Length; i++) b.onClick.AddPersistentListener(panel, open[i]);
        return fade;
    }

    static Text NewLabel(Transform parent)
    {
        // The label starts disabled and is returned so the caller can store it in a field for
        // later.
        var t = Kit.Text("new", parent, "NEW");
        t.enabled = false;
        return t;
    }

    // The monster book and the world stories: five sheets with their lists of numbered cells, and the detail window.
    static TCtl Book<TCtl, TList, TCell, TDetail>(string name, string tabsField, string ctlField, Transform buttons, params string[] sheets)
        where TCtl : MonoBehaviour where TList : MonoBehaviour where TCell : MonoBehaviour where TDetail : MonoBehaviour
    {
        var ctl = Kit.Add<TCtl>(name, canvas, false);
        // The opener also calls sheet_ plus the first sheet name, so the first sheet is the one
        // selected on opening.
        Fade(ctl, buttons, name, "setupDisplay", "sheet_" + sheets[0]);
        var detail = Kit.Add<TDetail>(name + "Detail", canvas, false);
        Kit.Set(detail, ctlField, ctl);
        var detailFade = Fade(detail, null);
        Kit.Set(detail, "myCloseBtn", detailFade.myCloseBtn);
        // Closing the detail window calls refreshScrollListDisplay on the detail, updateNewLabel
        // on collectionOption and, from the loop further down, refreshDisplay on each of the five
        // lists.
        var close = detailFade.myCloseBtn.GetComponent<Button>().onClick;
        close.AddPersistentListener(detail, "refreshScrollListDisplay");
        close.AddPersistentListener(collectionOption, "updateNewLabel");
        Kit.Button("Previous", detail.transform, detail, "previousPage");
        Kit.Button("Next", detail.transform, detail, "nextPage");
        Kit.Fill(detail);

        // All five lists share this one cell prefab. Clicking any cell opens the detail window.
        var cell = Kit.Prefab("Cell");
        cell.AddComponent<Button>().onClick.AddPersistentListener(detailFade, "enabelPanel");
        Kit.Fill(Kit.Set(cell.AddComponent<TCell>(), "label_new", Kit.Text("label_new", cell.transform, "NEW")));
        var tabs = new Transform[5];
        var lists = new TList[5];
        var news = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            // Exactly five sheet names are read, so callers must pass five. "Beast", for example,
            // gives a tab calling sheet_Beast and a list named BeastList.
            tabs[i] = Kit.Button(sheets[i], ctl.transform, ctl, "sheet_" + sheets[i]).transform;
            Kit.Text("Text", tabs[i], sheets[i]);
            news[i] = NewLabel(tabs[i]);
            lists[i] = Kit.Add<TList>(sheets[i] + "List", ctl.transform, false);
            Kit.Set(lists[i], "cellPrefab", cell);
            Kit.Set(lists[i], "myDetailWindow", detail);
        }
        // tabsField names the controller's tab-array field: monTypeSheetBtns for the monster book,
        // storyTypeSheetBtns for the world stories.
        Kit.Set(ctl, tabsField, tabs);
        Kit.Set(ctl, "scrollViewArray", lists);
        foreach (var list in lists) close.AddPersistentListener(list, "refreshDisplay");
        Kit.Set(ctl, "labelNewArray", news);
        return ctl;
    }
}

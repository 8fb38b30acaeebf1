// Title part (issue 7): the character panel opened from the collection panel: class sheets, sigil positions and skins, runes, class intro.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] classNames = { "Fighter", "Shaman", "Wizard" };
    static readonly string[] sigilColors = { "Red", "Green", "Purple", "White", "Yellow", "Blue" };
    static readonly string[] sigilSets = { "L", "M", "R", "Custom" };
    // the sigils (1-6) each class plays
    static readonly int[][] classSigils = { new[] { 1, 4 }, new[] { 2, 3, 4 }, new[] { 1, 2, 5, 6 } };

    // Placeholder art of the rune atlas and the six sigil-skin atlases, under the names the scripts look up.
    public static void RegisterRuneArt()
    {
        Resources.Register("ArtComponent/UI/Rune/Atlas_Rune", Kit.Sprites(model_rune.availableRunes().SelectMany(id =>
            new[] { "_p", "_c" }.Select(end => "rune_" + model_rune.getRuneByID(id, GS.CHAR_CLASS.CLASS_MONSTER).Keyname + end))));
        for (int color = 1; color <= 6; color++)
            Resources.Register(model_GV.getRuneSkinAtlasPath(color), Kit.Sprites(Enumerable.Range(0, 2 * (ui_rune_skin_btn.MAX_SET_NUMBER + 1))
                .Select(i => model_GV.getRuneSkinPrefix(i / 2, color) + (i % 2 + 1))));
    }

    static Sprite[] Blanks(string prefix) => Kit.Sprites(classNames.Select(c => prefix + c));

    // Each class's sigil buttons in the L, M, R and Custom sets, named by `colors`, for `ctl`; `each` adds a scene's parts to
    // a button (with its set and place in the set).
    static panel_sigil_button SigilButtons(string name, Transform parent, GameObject ctl, string[] colors, bool active, System.Action<ui_sigil_btn, int, int> each = null)
    {
        var panel = Kit.Add<panel_sigil_button>(name, parent);
        var sets = new[] { new GameObject[3], new GameObject[3], new GameObject[3], new GameObject[3] };
        panel.obj_sigilButton_Class = new GameObject[3];
        for (int c = 0; c < 3; c++)
        {
            var cls = panel.obj_sigilButton_Class[c] = Kit.Obj(classNames[c], panel.transform, active);
            for (int p = 0; p < 4; p++)
            {
                var g = (sets[p][c] = Kit.Obj(sigilSets[p], cls.transform, active)).transform;
                for (int k = 0; k < classSigils[c].Length; k++)
                {
                    int n = classSigils[c][k];
                    var b = Kit.Button(colors[n - 1], g, null, null).gameObject.AddComponent<ui_sigil_btn>();
                    b.myClass = (GS.CHAR_CLASS)c;
                    b.myNumber = n;
                    b.gameCTLObj = ctl;
                    // where the title shows the class's sigils in a row; a custom layout starts from here
                    b.transform.localPosition = new Vector3((k - (classSigils[c].Length - 1) / 2f) * 200, 0, 0);
                    each?.Invoke(b, p, k);
                    if (p == 3) Kit.Set(panel, new[] { "btn_fight_", "btn_shaman_", "btn_wizard_" }[c] + colors[n - 1].ToLower(), b.transform);
                }
            }
        }
        panel.obj_sigilButton_L = sets[0];
        panel.obj_sigilButton_M = sets[1];
        panel.obj_sigilButton_R = sets[2];
        panel.obj_sigilButton_Custom = sets[3];
        return panel;
    }

    static Transform Label(string name, Transform parent, string text, bool active = true)
    {
        var t = Kit.Text(name, parent, text).transform;
        t.gameObject.SetActive(active);
        return t;
    }

    static partial void TitleCharacter()
    {
        RegisterRuneArt();
        if (Camera.main == null) Kit.Add<Camera>("Main Camera");
        var coll = collectionPanel;
        var ch = Kit.Add<panel_Character_CTL>("Character", canvas, false);
        ch.gameObject.AddComponent<ui_panel_fade>();

        // the collection panel's way in: its Character button hides its buttons and shows the sigil setting with the character panel
        coll.charPanel = ch;
        var setting = Kit.Obj("SigilSetting", coll.transform, false).transform;
        coll.sigilSettingPanel = setting.gameObject;
        // the setting shows first, so that the panel's setup finds its sigil buttons active and picks the first one's skins
        coll.collectionSigilBtn = Kit.Button("Character", coll.optionBtnPanel.transform, setting.gameObject.AddComponent<ui_panel_fade>(), "enabelPanel");
        coll.collectionSigilBtn.onClick.AddPersistentListener(coll, "displaySigilSettingPanel");
        Kit.Text("Text", coll.collectionSigilBtn.transform, "Character");
        coll.characterInfoPanel = Kit.Obj("characterInfo", coll.transform);
        coll.sigilOriginCloseBtn = coll.transform.Find("Close").gameObject;
        coll.sigilCloseBtn = Kit.Button("CloseSigil", coll.transform, coll, "closeSigilSettingPanel", false).gameObject;
        // the back key closes the setting: the character panel's fade registers CloseSigil with the back-key controller
        ch.GetComponent<ui_panel_fade>().myCloseBtn = coll.sigilCloseBtn.AddComponent<ui_close_button>();

        ch.charSheetBtns = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            var sheet = Kit.Button(classNames[i], ch.transform, null, null).gameObject.AddComponent<btn_character_class_sheet>();
            sheet.GetComponent<Button>().onClick.AddPersistentListener(sheet, "onClick");
            sheet.myClass = (GS.CHAR_CLASS)i;
            sheet.charCTL = ch;
            sheet.myText = Kit.Text("Text", sheet.transform, classNames[i]);
            sheet.myPreviewText = Kit.Text("preview", sheet.transform, "Preview");
            ch.charSheetBtns[i] = sheet.transform;
        }
        ch.charIconArray = Blanks("icon_");
        ch.modeSheetBtn_Hundred = Kit.Button("Hundred", ch.transform, ch, "sheet_Hundred").transform;
        ch.modeSheetBtn_Challenge = Kit.Button("Challenge", ch.transform, ch, "sheet_Challenge").transform;
        ch.hundredInfoPanel = Kit.Obj("HundredInfo", ch.transform);
        ch.challengeInfoPanel = Kit.Obj("ChallengeInfo", ch.transform);
        var hundred = ch.hundredInfoPanel.transform;
        foreach (var f in new[] { "text_high_score", "text_high_kill", "text_high_combo", "text_total_kill", "text_exp" }) Kit.Set(ch, f, Kit.Text(f, hundred));
        ch.expBar = Kit.Add<Image>("expBar", hundred);
        foreach (var f in new[] { "text_hp", "text_winrate_challenge", "text_winrate_pvp" }) Kit.Set(ch, f, Kit.Text(f, ch.challengeInfoPanel.transform));
        ch.obj_unlock_class_hint = Kit.Text("obj_unlock_class_hint", ch.transform).gameObject;
        Kit.Tween(ch.obj_unlock_class_hint, DG.Tweening.DOTweenAnimationType.PunchScale, Vector3.one * 0.2f, duration: 1);
        ch.obj_not_unlock_hint = Label("obj_not_unlock_hint", ch.transform, "This class is not learned yet", false).gameObject;

        // the rune equip panel, opened by the challenge sheet's skill button
        var runes = Kit.Add<panel_rune_list_ctl>("Runes", ch.transform, false);
        var runesFade = runes.gameObject.AddComponent<ui_panel_fade>();
        Kit.Button("Close", runes.transform, runesFade, "disablePanel");
        ch.skillEquipBtn = Kit.Button("Skills", ch.transform, runesFade, "enabelPanel").gameObject;
        ch.runeEquipPanel = runes;
        runes.runeEquipBtns = new ui_rune_equip_btn[3];
        for (int i = 0; i < 3; i++)
        {
            var b = runes.runeEquipBtns[i] = Kit.Add<ui_rune_equip_btn>("Skill" + (i + 1), runes.transform);
            b.gameObject.AddComponent<Image>();
            b.myPanelCTL = runes;
            b.mySlotNumber = i + 1;
            Kit.Set(runes, "text_equipmark0" + (i + 1), Label("text_equipmark0" + (i + 1), runes.transform, "equipped " + (i + 1), false));
        }
        runes.runeSlotBtns = new ui_rune_list_slot[model_rune.availableRunes().Length];
        for (int i = 0; i < runes.runeSlotBtns.Length; i++)
        {
            var s = runes.runeSlotBtns[i] = Kit.Add<ui_rune_list_slot>("Slot" + (i + 1), runes.transform);
            s.gameObject.AddComponent<Image>();
            s.myPanelCTL = runes;
        }
        runes.img_skillSelectRect = Label("img_skillSelectRect", runes.transform, "selected", false);
        runes.img_slotSelectRect = Label("img_slotSelectRect", runes.transform, "selected", false);
        runes.obj_btn_equip = Kit.Button("Equip", runes.transform, runes, "equipRune", false).gameObject;
        Kit.Fill(runes);

        // the class intro
        var intro = ch.classIntroCTL = Kit.Add<ctl_class_intro>("Intro", ch.transform);
        intro.sprite_class_icon = Blanks("class_");
        intro.sprite_skill_icon = Blanks("skill_");
        intro.obj_class_sigil = new GameObject[3];
        for (int i = 0; i < 3; i++) intro.obj_class_sigil[i] = Kit.Add<Image>("sigils_" + classNames[i], intro.transform, false).gameObject;
        Kit.Fill(intro);

        // the sigil setting: position buttons, the sigil buttons of each class and position, the skins
        ch.sigilPositionBtns = new Transform[4];
        for (int p = 0; p < 4; p++) ch.sigilPositionBtns[p] = Kit.Button(sigilSets[p], setting, ch, "btn_SigilLocation_" + sigilSets[p]).transform;
        ch.tSigilPositionIndicator = Label("indicator", setting, "selected");

        var skins = Kit.Add<panel_rune_skin_ctl>("Skins", setting);
        skins.runeSkinBtnArray = new ui_rune_skin_btn[ui_rune_skin_btn.MAX_SET_NUMBER + 1];
        for (int i = 0; i < skins.runeSkinBtnArray.Length; i++)
            (skins.runeSkinBtnArray[i] = Kit.Button("Skin" + i, skins.transform, null, null).gameObject.AddComponent<ui_rune_skin_btn>()).mySetNumber = i;
        skins.selectIndicator = Label("selectIndicator", skins.transform, "selected");

        Transform lt = null, rb = null;
        ch.sigilBtnPanel = skins.optionSigilPanel = SigilButtons("Sigils", setting, skins.gameObject, sigilColors, true, (b, p, k) =>
        {
            if (p < 3) return;
            // custom sigils are dragged within the set's edges; a drop onto another one (trigger colliders tagged CustomSigil) puts it back
            if (k == 0)
            {
                (lt = Kit.Obj("edge_LT", b.transform.parent).transform).localPosition = new Vector3(-400, 300, 0);
                (rb = Kit.Obj("edge_RB", b.transform.parent).transform).localPosition = new Vector3(400, -300, 0);
            }
            var d = b.gameObject.AddComponent<ui_drag_ui>();
            d.charPanelCTL = ch;
            d.myClass = b.myClass;
            d.bIsOptionUI = true;
            d.edge_LT = lt;
            d.edge_RB = rb;
            b.gameObject.AddComponent<Collider>();
            b.tag = "CustomSigil";
        });
        Kit.Fill(ch);
    }
}

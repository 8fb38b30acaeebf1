// Title part (issue 7): the character panel opened from the collection panel: class sheets, sigil positions and skins, runes, class intro.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] classNames = { "Fighter", "Shaman", "Wizard" };
    static readonly string[] colorNames = { "", "Red", "Green", "Purple", "White", "Yellow", "Blue" };

    // Placeholder art of the rune atlas and the six sigil-skin atlases, under the names the scripts look up.
    public static void RegisterRuneArt()
    {
        var runes = new System.Collections.Generic.List<Sprite>();
        foreach (var id in model_rune.availableRunes())
            foreach (var end in new[] { "_p", "_c" })
                runes.Add(new Sprite { name = "rune_" + model_rune.getRuneByID(id, GS.CHAR_CLASS.CLASS_MONSTER).Keyname + end });
        Resources.Register("ArtComponent/UI/Rune/Atlas_Rune", runes.ToArray());
        for (int color = 1; color <= 6; color++)
        {
            var skins = new Sprite[2 * (ui_rune_skin_btn.MAX_SET_NUMBER + 1)];
            for (int set = 0; set <= ui_rune_skin_btn.MAX_SET_NUMBER; set++)
                for (int k = 0; k < 2; k++) skins[2 * set + k] = new Sprite { name = model_GV.getRuneSkinPrefix(set, color) + (k + 1) };
            Resources.Register(model_GV.getRuneSkinAtlasPath(color), skins);
        }
    }

    static Sprite[] Blanks(string prefix)
    {
        var s = new Sprite[3];
        for (int i = 0; i < 3; i++) s[i] = new Sprite { name = prefix + classNames[i] };
        return s;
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
        (ch.GetComponent<ui_panel_fade>().myCloseBtn = coll.sigilCloseBtn.AddComponent<ui_close_button>()).uiCTL = closeCTL;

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
        ch.obj_unlock_class_hint.AddComponent<DOTweenAnimation>().autoPlay = false;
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
        string[] pos = { "L", "M", "R", "Custom" };
        for (int p = 0; p < 4; p++) ch.sigilPositionBtns[p] = Kit.Button(pos[p], setting, ch, "btn_SigilLocation_" + pos[p]).transform;
        ch.tSigilPositionIndicator = Label("indicator", setting, "selected");

        var skins = Kit.Add<panel_rune_skin_ctl>("Skins", setting);
        skins.runeSkinBtnArray = new ui_rune_skin_btn[ui_rune_skin_btn.MAX_SET_NUMBER + 1];
        for (int i = 0; i < skins.runeSkinBtnArray.Length; i++)
            (skins.runeSkinBtnArray[i] = Kit.Button("Skin" + i, skins.transform, null, null).gameObject.AddComponent<ui_rune_skin_btn>()).mySetNumber = i;
        skins.selectIndicator = Label("selectIndicator", skins.transform, "selected");

        var sig = Kit.Add<panel_sigil_button>("Sigils", setting);
        ch.sigilBtnPanel = skins.optionSigilPanel = sig;
        int[][] colors = { new[] { 1, 4 }, new[] { 2, 3, 4 }, new[] { 1, 2, 5, 6 } };
        sig.obj_sigilButton_Class = new GameObject[3];
        var groups = new GameObject[4][];
        for (int p = 0; p < 4; p++) groups[p] = new GameObject[3];
        for (int c = 0; c < 3; c++)
        {
            var cls = sig.obj_sigilButton_Class[c] = Kit.Obj(classNames[c], sig.transform);
            for (int p = 0; p < 4; p++)
            {
                var g = (groups[p][c] = Kit.Obj(pos[p], cls.transform)).transform;
                Transform lt = null, rb = null;
                if (p == 3)
                {
                    (lt = Kit.Obj("edge_LT", g).transform).localPosition = new Vector3(-400, 300, 0);
                    (rb = Kit.Obj("edge_RB", g).transform).localPosition = new Vector3(400, -300, 0);
                }
                int n = colors[c].Length;
                for (int k = 0; k < n; k++)
                {
                    var b = Kit.Button(colorNames[colors[c][k]], g, null, null).gameObject.AddComponent<ui_sigil_btn>();
                    b.myClass = (GS.CHAR_CLASS)c;
                    b.myNumber = colors[c][k];
                    b.gameCTLObj = skins.gameObject;
                    b.transform.localPosition = new Vector3((k - (n - 1) / 2f) * 200, 0, 0);
                    if (p < 3) continue;
                    // custom sigils are dragged; a drop onto another one (trigger colliders tagged CustomSigil) puts it back
                    var d = b.gameObject.AddComponent<ui_drag_ui>();
                    d.charPanelCTL = ch;
                    d.myClass = b.myClass;
                    d.bIsOptionUI = true;
                    d.edge_LT = lt;
                    d.edge_RB = rb;
                    b.gameObject.AddComponent<Collider>();
                    b.tag = "CustomSigil";
                    Kit.Set(sig, new[] { "btn_fight_", "btn_shaman_", "btn_wizard_" }[c] + colorNames[b.myNumber].ToLower(), b.transform);
                }
            }
        }
        sig.obj_sigilButton_L = groups[0];
        sig.obj_sigilButton_M = groups[1];
        sig.obj_sigilButton_R = groups[2];
        sig.obj_sigilButton_Custom = groups[3];
        Kit.Fill(ch);
    }
}

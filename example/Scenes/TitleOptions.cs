// Title part (issue 9): the option panel (sound, music, languages, credit name, links, exit), the back key, the game guide; shared with PvEOptions.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// One shared clip object named click; Btn sets it on every button it makes.
    /// </summary>
    static readonly AudioClip clickSnd = new AudioClip { name = "click" };

    /// <summary>
    /// Builds the title's option panel, opens it from btn_option, and adds an exit button and an
    /// inactive Google Play button.
    /// </summary>
    static partial void TitleOptions()
    {
        var opt = Options(null);
        var fade = opt.GetComponent<ui_panel_fade>();
        title.btn_option.GetComponent<Button>().onClick.AddPersistentListener(fade, "enabelPanel");
        Btn("Exit", opt.transform, title, "exitGame");
        opt.obj_googlePlayGameBtn = Btn("GooglePlay", opt.transform, title, "pressGooglePlayGameButton", false).gameObject;
        // BackKey runs after the panel exists so its close button gets the controller; the option
        // panel's fade becomes the controller's rootPanel.
        BackKey().rootPanel = fade;
    }

    // The option panel of both scenes; `game` is the combat's controller (null on Title).
    static panel_Option_CTL Options(GameObject game)
    {
        var opt = Kit.Add<panel_Option_CTL>("Options", canvas, false);
        var p = opt.transform;
        opt.gameCTLObj = game;
        // Panel adds the fade and the Close button; the button is kept so that in combat it can
        // become Resume below.
        var close = Panel(opt).myCloseBtn.GetComponent<Button>();
        Txt("Title", p, "Options").gameObject.AddComponent<ui_touch_response>();
        Switch("Sound", p, GS.DB_BOOL_SOUND_ON);
        Switch("Music", p, GS.DB_BOOL_MUSIC_ON);
        var lang = Kit.Add<panel_language_setting>("Languages", p);
        Languages(lang);
        opt.inputField_player_credit_name = Kit.Add<InputField>("CreditName", p);
        // onEndEdit fires when editing ends, not at each keystroke, so the credit name is passed
        // on once per edit.
        opt.inputField_player_credit_name.onEndEdit.AddPersistentListener(opt, "onPlayerCreditFieldChange");
        Btn("Twitter", p, opt, "twitterLink");
        Btn("Facebook", p, opt, "melvivioFB");
        Btn("RuneRebirth", p, opt, "openRuneRebirthStore");
        opt.btn_bahamut = Btn("Bahamut", p, opt, "bahamutLink").gameObject;
        opt.btn_mainMenu = Btn("MainMenu", p, opt, "mainMenu").gameObject;
        opt.btn_restart = Kit.Obj("Restart", p, false);
        opt.obj_fadeOut = Kit.Add<Image>("fadeOut", canvas, false).gameObject;
        // Each call builds a new guide under the canvas; this button opens that guide's fade.
        Btn("Guide", p, Guide().GetComponent<ui_panel_fade>(), "enabelPanel");
        // On Title the close button only closes the panel; in combat it also unpauses the game and
        // is renamed and relabelled Resume.
        if (game == null) return opt;
        close.onClick.AddPersistentListener(opt, "unPauseGame");
        close.GetComponentInChildren<Text>(true).text = close.name = "Resume";
        return opt;
    }

    // The back-key controller (the collection part may have made it); every close button made so far answers to it.
    static ctl_close_button BackKey()
    {
        // Looks for an existing controller, inactive ones included, before making one, so repeated
        // calls share a single controller.
        var ctl = canvas.GetComponentInChildren<ctl_close_button>(true) ?? Kit.Add<ctl_close_button>("BackKey", canvas);
        // Only close buttons with no controller are bound, so a button already bound keeps its
        // own.
        foreach (var c in canvas.GetComponentsInChildren<ui_close_button>(true)) if (c.uiCTL == null) c.uiCTL = ctl;
        return ctl;
    }

    // A fading panel with its close button (click sound, small-button press look, registered with the back key when opened).
    static ui_panel_fade Panel(Component panel)
    {
        // Reuses the panel's fade when it already has one.
        var fade = panel.GetComponent<ui_panel_fade>() ?? panel.gameObject.AddComponent<ui_panel_fade>();
        var close = Btn("Close", panel.transform, fade, "disablePanel");
        fade.myCloseBtn = close.gameObject.AddComponent<ui_close_button>();
        // The small-button look uses the button's own image as its icon and a Shadow on the label,
        // which also gets an Outline.
        var small = close.gameObject.AddComponent<ui_btn_small>();
        small.myChildIcon = close.GetComponent<Image>();
        small.textShadow = close.GetComponentInChildren<Text>(true).gameObject.AddComponent<Shadow>();
        small.textShadow.gameObject.AddComponent<Outline>();
        Kit.Fill(small);
        return fade;
    }

    /// <summary>
    /// Any button with the shared click sound and a Text child; the label defaults to the object
    /// name.
    /// </summary>
    static Button Btn(string name, Transform parent, Object target, string method, bool active = true, string label = null)
    {
        var b = Kit.Button(name, parent, target, method, active);
        b.gameObject.AddComponent<ui_click_sound>().mySnd = clickSnd;
        Txt("Text", b.transform, label ?? name);
        return b;
    }

    // The four language buttons of the Logo menu and the option panel.
    static void Languages(panel_language_setting lang)
    {
        // The middle part picks the setter, e.g. ("Russian", "RU", ...) wires setRU, and the last
        // part is shown as the button's label.
        foreach (var (n, m, label) in new[] { ("English", "EN", "English"), ("ChineseTraditional", "TC", "繁體中文"), ("ChineseSimplified", "SC", "简体中文"), ("Russian", "RU", "Русский") })
            Btn(n, lang.transform, lang, "set" + m, true, label);
    }

    static void Switch(string name, Transform parent, string key)
    {
        // An on/off switch bound to a save key, with its name label and ON and OFF indicator
        // texts.
        var s = Kit.Add<ui_btn_on_off>(name, parent);
        s.db_string = key;
        s.mySnd = Kit.Clips("switch", 1);
        Txt("Text", s.transform, name);
        s.obj_indicator_on = Txt("on", s.transform, "ON").gameObject;
        s.obj_indicator_off = Txt("off", s.transform, "OFF").gameObject;
    }

    // A text in the game's localizable font, sized per language.
    static Text Txt(string name, Transform parent, string text)
    {
        var t = Kit.Text(name, parent, text);
        // The font object only carries the name; the size component gets 26 for English and 30 for
        // Chinese.
        t.font = new Font { name = "GenJyuuGothicX-Bold" };
        var size = t.gameObject.AddComponent<ui_localize_font_size>();
        size.size_English = 26;
        size.size_Chinese = 30;
        t.gameObject.AddComponent<ui_localize_font_type>();
        return t;
    }

    // The game guide: picture buttons with their detail window, and the click items' panel.
    static ui_game_guide Guide()
    {
        // Builds an inactive guide with its own fade and close button, a detail sub-panel, an item
        // sub-panel and four opening buttons.
        var g = Kit.Add<ui_game_guide>("Guide", canvas, false);
        Panel(g);
        var detail = Kit.Obj("Detail", g.transform);
        g.detailPanel = Panel(detail.transform);
        g.text_detail_title = Txt("title", detail.transform, "");
        g.text_detail_description = Txt("description", detail.transform, "");
        var items = Kit.Obj("Items", g.transform);
        g.itemPanel = Panel(items.transform);
        foreach (var f in new[] { "text_itemAddTime", "text_itemAddScore", "text_itemAddChi", "text_itemSubTime", "text_itemSubChi" })
            Kit.Set(g, f, Txt(f.Substring(9), items.transform, ""));
        g.gameObject.AddComponent<disable_halper>().objectToDisable = new[] { detail, items };
        for (int i = 1; i <= 4; i++)
        {
            // i from 1 to 3 makes Guide1 to Guide3 and i = 4 makes ItemGuide; Btn gets no target,
            // and the click goes to the button's onClick added next.
            var b = Btn(i < 4 ? "Guide" + i : "ItemGuide", g.transform, null, null).gameObject.AddComponent<ui_game_guide_button>();
            b.GetComponent<Button>().onClick.AddPersistentListener(b, "onClick");
            b.guideCTL = g;
            b.myGuideNumber = i;
            // Only the fourth button is marked as the item guide.
            b.bIamItem = i == 4;
        }
        return g;
    }
}

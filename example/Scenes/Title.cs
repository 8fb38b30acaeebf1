// The Title scene: ctl_title with its background, gold label, start animation, moving slimes and game-mode panel.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Built by TitleBase and reused by TitleCollection, which adds its fade, opener button and
    /// lock images, so TitleBase has to run before TitleCollection.
    /// </summary>
    static panel_Background_CTL backgroundPanel;

    /// <summary>
    /// Sets the shared canvas and title fields that every later Title part reads, which is why
    /// Title() calls it first.
    /// </summary>
    static void TitleBase()
    {
        canvas = Kit.Obj("Canvas").transform;
        // The AudioSource and AM_Title sit on one GameObject, so GetComponent on the next line
        // finds the source Kit.Add created. This same am is handed to the title and to both moving
        // slimes.
        var am = Kit.Add<AudioSource>("AM", canvas).gameObject.AddComponent<AM_Title>();
        am.GetComponent<AudioSource>().clip = new AudioClip { name = "bgm_title" };
        am.slimeHit = Kit.Clips("slimeHit", 1);
        am.slimeDisappear = Kit.Clips("slimeDisappear", 1);
        title = Kit.Add<ctl_title>("title", canvas);
        title.myAM = Kit.Fill(am);
        // the intro animation's event starts the falling buttons
        title.gameObject.AddComponent<Animator>().AddEvent("Entry", 1f, "setupStartAnimate");
        title.imageBackground = Kit.Add<Image>("background", canvas);
        title.backgroundZoom = title.imageBackground.transform;

        backgroundPanel = Kit.Add<panel_Background_CTL>("panel_Background_CTL", canvas, false);
        // Four slots, each holding its panel and its index 0-3.
        backgroundPanel.bgSlotBtns = new background_slot_btn[4];
        for (int i = 0; i < 4; i++)
        {
            var slot = backgroundPanel.bgSlotBtns[i] = Kit.Add<background_slot_btn>("background_slot_btn", backgroundPanel.transform);
            slot.bgCTL = backgroundPanel;
            slot.myBgNumber = i;
            slot.mySprite = slot.gameObject.AddComponent<Image>();
            // The sprite name comes from i + 1 in two digits: slot 0 gets "background_01" and slot
            // 3 gets "background_04".
            slot.mySprite.sprite = new Sprite { name = "background_" + (i + 1).ToString("D2") };
        }
        title.bgCTL = Kit.Fill(backgroundPanel);

        // Of the title's buttons, only btn_startGame gets a target and method
        // (displayGameModePanel on title). The others get null for both.
        title.btn_option = Kit.Button("btn_option", canvas, null, null, false).transform;
        title.btn_collection = Kit.Button("btn_collection", canvas, null, null, false).transform;
        title.text_coin = GoldLabel("text_coin", false);
        title.btn_leaderboard = Kit.Button("btn_leaderboard", canvas, null, null, false).transform;
        title.btn_iap = Kit.Button("btn_iap", canvas, null, null, false).transform;
        title.title_image = Kit.Add<Image>("title_image", canvas, false).transform;
        title.btn_outsiderGate = Kit.Button("btn_outsiderGate", canvas, null, null, false).transform;
        title.btn_startGame = Kit.Button("btn_startGame", canvas, title, "displayGameModePanel", false).gameObject;
        title.text_startGame = Kit.Text("text_startGame", canvas, "Tap to start").gameObject;
        // The start text is created and then switched off at once.
        title.text_startGame.SetActive(false);

        title.movingSlimeAry = new obj_moving_slime[2];
        for (int i = 0; i < 2; i++)
        {
            // The two slimes mirror each other. Slime 0 stands at (300, -700) with its target at
            // (-300, -700), and slime 1 is the reverse, so each targets the other's start.
            float x = i == 0 ? 300 : -300;
            var root = Kit.Obj("moving_slime", canvas, false).transform;
            root.localPosition = new Vector3(x, -700, 0);
            var s = title.movingSlimeAry[i] = Kit.Add<obj_moving_slime>("slime", root);
            s.am = am;
            s.isReady = true;
            s.myTargetPos = Kit.Obj("slime_target", canvas).transform;
            s.myTargetPos.localPosition = new Vector3(-x, -700, 0);
            // The shadow hangs under the slime's root, not under the slime, and gets a one-second
            // punch-scale tween.
            s.myShadow = Kit.Tween(Kit.Obj("shadow", root), DG.Tweening.DOTweenAnimationType.PunchScale, duration: 1).transform;
            s.myAnimator = s.gameObject.AddComponent<Animator>();
            // the idle clip loops and calls setJump each turn; the death clip ends in destroyMySelf
            for (float t = 1; t < 15; t += 1.5f) s.myAnimator.AddEvent("Entry", t, "setJump");
            s.myAnimator.AddEvent("bAttack", 0.5f, "destroyMySelf");
            Kit.Fill(s);
        }

        var mode = title.gameModeCTL = Kit.Add<panel_select_game_class>("panel_select_game_class", canvas, false);
        mode.gameObject.AddComponent<ui_panel_fade>();
        // The local PvP button and the three class buttons call title methods named after them.
        // For example, "Fighter" gives btn_pvpFighter, which calls selectClass_Fighter.
        Kit.Button("btn_pvpLocal", mode.transform, title, "startPvPLocal");
        // the class the PvP combat is played with
        foreach (var n in new[] { "Fighter", "Shaman", "Wizard" }) Kit.Text("text", Kit.Button("btn_pvp" + n, mode.transform, title, "selectClass_" + n).transform, n);
        mode.gameModeBtns = new btn_game_mode[3];
        for (int i = 0; i < 3; i++)
        {
            // Kit.Button gets no target here. Each button's click is instead wired to onClick on
            // its own btn_game_mode component.
            var b = mode.gameModeBtns[i] = Kit.Button("btn_game_mode", mode.transform, null, null).gameObject.AddComponent<btn_game_mode>();
            b.GetComponent<Button>().onClick.AddPersistentListener(b, "onClick");
            b.titleCTL = title;
            b.myText = Kit.Text("text", b.transform);
        }
        // These text fields take the game-mode texts in array order, so reordering gameModeBtns
        // changes which text is which.
        mode.text_btn_01 = mode.gameModeBtns[0].myText;
        mode.text_btn_02 = mode.gameModeBtns[1].myText;
        mode.text_btn_03 = mode.gameModeBtns[2].myText;
        mode.container_unlock_2nd_class = Kit.Obj("container_unlock_2nd_class", mode.transform, false);
        mode.text_unlock_2nd_class = Kit.Text("text_unlock_2nd_class", mode.container_unlock_2nd_class.transform);
        mode.text_unlock_2nd_class_sub = Kit.Text("text_unlock_2nd_class_sub", mode.container_unlock_2nd_class.transform);
        mode.container_unlock_3rd_class = Kit.Obj("container_unlock_3rd_class", mode.transform, false);
        mode.text_unlock_3rd_class = Kit.Text("text_unlock_3rd_class", mode.container_unlock_3rd_class.transform);
        mode.text_unlock_3rd_class_sub = Kit.Text("text_unlock_3rd_class_sub", mode.container_unlock_3rd_class.transform);

        title.obj_fadeOut = Kit.Add<Image>("obj_fadeOut", canvas, false).gameObject;
        // Fill runs last, once all of the title's fields are set.
        Kit.Fill(title);
    }

    /// <summary>
    /// Reads the shared canvas, so it needs TitleBase to have set it. The Text is added to the same
    /// object as obj_gold_label.
    /// </summary>
    static Transform GoldLabel(string name, bool active = true)
    {
        var gold = Kit.Add<obj_gold_label>(name, canvas, active);
        gold.text_value = gold.gameObject.AddComponent<Text>();
        return gold.transform;
    }
}

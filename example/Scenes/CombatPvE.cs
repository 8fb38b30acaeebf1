// The Combat_PvE scene: ctl_pve_game with its sigils, slimes, chi skills, drops, bonus time and first-combat guide.
using System.Linq;
using static DG.Tweening.DOTweenAnimationType;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Looks the term up through I2 Localization's ScriptLocalization.Get, so each text built with
    /// it holds the translated string.
    /// </summary>
    static string Loc(string term) => I2.Loc.ScriptLocalization.Get(term);

    /// <summary>
    /// Makes a prefab holding a T, hidden unless active is true, and sets its isReady field to true
    /// through Kit.Set. Kit.Set searches T and its base types and throws ArgumentException when no
    /// field of that name exists, so every T passed here must declare isReady somewhere in its
    /// hierarchy.
    /// </summary>
    static GameObject Pooled<T>(string name, bool active = false) where T : MonoBehaviour
    {
        var go = Kit.Prefab(name);
        go.SetActive(active);
        Kit.Set(go.AddComponent<T>(), "isReady", true);
        return go;
    }

    // The spark that flies from a hit to the chi bar.
    static GameObject TailSpark(GameObject ctl, Transform chiBar)
    {
        // The spark is a pooled prefab, hidden by default. Its controller and chi bar target are
        // wired by hand, and no Kit.Fill runs on it, so any other engine field is left as it is.
        var spark = Pooled<obj_chi_tailspark>("TailSpark");
        var ts = spark.GetComponent<obj_chi_tailspark>();
        ts.gameCTLObj = ctl;
        ts.chiBar = chiBar;
        ts.myChild = Kit.Obj("Spark", spark.transform).transform;
        spark.AddComponent<Rigidbody>();
        return spark;
    }

    // A slime prefab; its death animation (bAttack) ends by sending destroyMySelf.
    static GameObject Slime(string name)
    {
        // Each call builds a separate prefab. The three typed arrays below and each registered
        // monster id therefore get their own copy.
        var go = Pooled<obj_slime>(name);
        var s = go.GetComponent<obj_slime>();
        s.myAnimator = go.AddComponent<Animator>();
        s.myAnimator.AddEvent("bAttack", 0.5f, "destroyMySelf");
        go.AddComponent<SpriteRenderer>();
        // With a count of 2, Kit.Clips adds a number to each name: slime_hit1 and slime_hit2.
        s.hitSound = Kit.Clips("slime_hit", 2);
        s.deadHitSound = Kit.Clips("slime_dead", 2);
        s.disappearSound = Kit.Clips("slime_gone", 2);
        Kit.Text("Label", go.transform, name);
        // Fill runs after the hand wiring because it only fills engine-type fields that are still
        // null and serialized (public or [SerializeField], not [NonSerialized]). Run earlier, it
        // would give myAnimator a blank child with its own Animator, which the later assignment
        // would leave behind.
        Kit.Fill(s);
        return go;
    }

    /// <summary>
    /// Builds the shared Combat_PvE base into the static canvas and pve fields, which PvEEndObjects
    /// and PvEResult then read. PvEResult dereferences pve's end symbol, panels and gold label, so
    /// this must run before it.
    /// </summary>
    static void PvEBase()
    {
        canvas = Kit.Add<Canvas>("Canvas").transform;
        pve = Kit.Add<ctl_pve_game>("Game", canvas);
        pve.bGotBonusChest = false;
        var am = pve.myAM = Kit.Add<AM_PvE>("AM", canvas);
        am.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm_pve" };
        // The AM gets six numbered sigil sounds (sigil1 to sigil6), and three each for chi and
        // rune slash hits.
        am.sigilBtnSounds = Kit.Clips("sigil", 6);
        am.chiSnd = Kit.Clips("chi", 3);
        am.runeSlashHit = Kit.Clips("rune_slash_hit", 3);
        // Fill leaves the clip arrays alone, because an array type is not a UnityEngine.Object. It
        // gives blanks only to the AM's engine-type fields that are still empty here.
        Kit.Fill(am);

        pve.backGroundArray = Enumerable.Range(1, 4).Select(i => Kit.Add<Image>("Background" + i, canvas, false).gameObject).ToArray();
        var pool = pve.objectPoolContainer = Kit.Obj("Pool", pve.transform, false).transform;
        var mons = pve.slimeSpawnContainer = Kit.Obj("Monsters", pve.transform).transform;
        // Nine spawn points form a 3 by 3 grid: i % 3 picks the column at x = -1.5, 0 or 1.5, and
        // i / 3 picks the row at y = -3, -2 or -1. For example, Point5 (i = 4) lands at (0, -2).
        pve.monPosArray = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            pve.monPosArray[i] = Kit.Add<obj_mon_start_point>("Point" + (i + 1), mons).transform;
            pve.monPosArray[i].position = new Vector3(-1.5f + i % 3 * 1.5f, -3f + i / 3, 0);
        }
        pve.slimeNormalPrefabs = new[] { Slime("Slime") };
        pve.slimeAcidPrefabs = new[] { Slime("AcidSlime") };
        pve.slimeSkeletonPrefabs = new[] { Slime("SkeletonSlime") };
        // Besides the three typed arrays, one more slime prefab, named after the id, is registered
        // for each model_monster.mID value under the path Prefabs/Monster/<id>_Prefabs.
        foreach (model_monster.mID id in System.Enum.GetValues(typeof(model_monster.mID)))
            Resources.Register("Prefabs/Monster/" + id + "_Prefabs", Slime(id.ToString()));

        var smoke = Pooled<obj_smoke>("Smoke");
        // The smoke's Entry state gets an event at 1 second for returnToPool.
        smoke.AddComponent<Animator>().AddEvent("Entry", 1f, "returnToPool");
        pve.smokePrefabs = new[] { smoke };
        var chi = pve.chiFillIcon = Kit.Add<Image>("Chi", canvas);
        chi.fillAmount = 0.57f;
        // Both sprite arrays follow classNames' order, one sprite per class, so the same index
        // names the same class in each.
        pve.usEmptySpriteArray = Kit.Sprites(classNames.Select(c => "chi_empty_" + c));
        pve.usFullSpriteArray = Kit.Sprites(classNames.Select(c => "chi_full_" + c));
        pve.tailSparkPrefab = TailSpark(pve.gameObject, chi.transform);
        pve.magicMissilePrefab = Pooled<obj_particle_lighting>("Lightning");
        Kit.Fill(pve.magicMissilePrefab.GetComponent<obj_particle_lighting>());
        pve.hitTextContainer = Kit.Obj("Combo", canvas).transform;
        // Unlike the other pooled prefabs, the hit text is built active.
        var hit = pve.hitTextPrefab = Pooled<ui_hit_text>("HitText", true);
        hit.GetComponent<ui_hit_text>().gameCTL = pve;
        hit.AddComponent<TextMeshProUGUI>();

        // Both skill buttons start hidden and call pve's methods by name string on click. Renaming
        // OnClickHundredFistBtn or OnClickRuneSlashBtn therefore breaks the wiring with no compile
        // error.
        pve.sprite_hundredFistBtn1 = Kit.Button("HundredFist", canvas, pve, "OnClickHundredFistBtn", false).gameObject;
        pve.sprite_hundredFistBtn2 = Kit.Button("RuneSlash", canvas, pve, "OnClickRuneSlashBtn", false).gameObject;
        pve.obj_clickHand = Kit.Obj("ClickHand", canvas, false);
        pve.obj_slashHand = Kit.Obj("SlashHand", canvas, false);

        // The sigil row: five symbols 240 apart, the front one first; new ones enter at Origin (the fifth place).
        var row = pve.sigilSymbolContainer = Kit.Obj("Sigils", canvas).transform;
        var origin = Kit.Obj("Origin", row).transform;
        origin.localPosition = new Vector3(960, 0, 0);
        var sigilSprites = Kit.Sprites(sigilColors.Select(c => "sigil_" + c));
        ui_sigil_symbol Symbol(GameObject go, int step)
        {
            // Every symbol shares the one sigilSprites array and the same Origin transform, and is
            // marked in use.
            var s = go.AddComponent<ui_sigil_symbol>();
            go.AddComponent<Image>();
            s.spriteArray = sigilSprites;
            s.originalPoint = origin;
            s.myMoveStep = step;
            s.isInUse = true;
            // Steps 0 to 4 give x = 0, 240, 480, 720 and 960; the last equals Origin's position.
            go.transform.localPosition = new Vector3(240 * step, 0, 0);
            return s;
        }
        // The row holds Sigil1 to Sigil5 with steps 0 to 4, kept in a List in that order.
        pve.symbolArray = Enumerable.Range(0, 5).Select(i => Symbol(Kit.Obj("Sigil" + (i + 1), row), i)).ToList();
        // The prefab is a Symbol with step 4, so it is laid out at x = 960.
        pve.sigilSymbolPrefab = Symbol(Kit.Prefab("Sigil"), 4).gameObject;

        // Each class's sigil buttons, in the L, M, R and custom sets.
        RegisterRuneArt();
        pve.sigilBtnPanel = SigilButtons("SigilButtons", canvas, pve.gameObject, sigilColors, false);

        var timer = Kit.Obj("Timer", canvas).transform;
        pve.text_countdown = Kit.Add<TextMeshProUGUI>("Time", timer);
        pve.text_countdownInt = Kit.Add<TextMeshProUGUI>("Seconds", timer);
        pve.text_countdownFloat = Kit.Add<TextMeshProUGUI>("Hundredths", timer);
        var score = Kit.Obj("Score", canvas).transform;
        pve.text_ScoreCurrent = Kit.Text("Current", score);
        pve.text_ScoreTarget = Kit.Text("Target", score);
        pve.text_ScoreCenter = Kit.Text("Center", score);
        pve.text_bonusScoreSmall = Kit.Text("BonusSmall", canvas);
        pve.text_bonusScoreMed = Kit.Text("BonusMed", canvas);
        pve.text_bonusScoreBig = Kit.Text("BonusBig", canvas);
        // Both bonus score tweens are PunchScale for 0.5 seconds with auto-kill off, so they
        // remain after playing. BonusOut is then moved to x = 1200.
        pve.bonusScoreReferenceCurve01 = Kit.Tween(Kit.Obj("BonusIn", canvas), PunchScale, default, "", 0.5f, false);
        pve.bonusScoreReferenceCurve02 = Kit.Tween(Kit.Obj("BonusOut", canvas), PunchScale, default, "", 0.5f, false);
        pve.bonusScoreReferenceCurve02.transform.localPosition = new Vector3(1200, 0, 0);
        pve.text_testChi = Kit.Text("TestChi", canvas);
        pve.text_testChi.gameObject.SetActive(false);
        // The option button is built with no listener, because a null target skips it in
        // Kit.Button. CombatOptions later adds pauseGame and enabelPanel to it.
        pve.optionButton = Kit.Button("OptionButton", Kit.Obj("Option", canvas).transform, null, null).transform;
        pve.goldTextLabel = GoldLabel("Gold");

        // The start symbol: its badge falls (animation event), the mode text's tween ends in Sound_TextRun (the countdown).
        var sym = pve.startPanel = Kit.Add<obj_start_symbol>("StartSymbol", canvas);
        sym.myCTL = pve;
        sym.myAM = am;
        sym.gameObject.AddComponent<Image>();
        sym.gameObject.AddComponent<Animator>().AddEvent("Entry", 1f, "Sound_BadgetFall");
        sym.image_background = Kit.Add<Image>("Background", sym.transform);
        sym.image_blackBG = Kit.Add<Image>("BlackBG", sym.transform);
        sym.container_badget = Kit.Add<CanvasGroup>("Badge", sym.transform);
        sym.text_mode = Kit.Add<TextMeshProUGUI>("Mode", sym.container_badget.transform);
        Kit.Tween(sym.text_mode.gameObject, PunchScale, default, "", 0.5f, false).onComplete.AddPersistentListener(sym, "Sound_TextRun");
        sym.text_title = Kit.Text("Title", sym.container_badget.transform);
        sym.textBackground = Kit.Add<Image>("Countdown", sym.transform);
        // Each countdown text is active but fully transparent (Color.clear), so it shows nothing
        // while its color stays clear.
        TextMeshProUGUI Count(string n, string t)
        {
            var x = Kit.Add<TextMeshProUGUI>(n, sym.textBackground.transform);
            x.text = t;
            x.color = Color.clear;
            return x;
        }
        sym.text_countdown_03 = Count("Count3", "3");
        sym.text_countdown_02 = Count("Count2", "2");
        sym.text_countdown_01 = Count("Count1", "1");
        sym.text_countdown_Start = Count("Go", "START");
        sym.text_bonusTimeHint = Kit.Text("Hint", sym.transform, Loc("PVE_HINT_BONUS_TIME"));
        // The bonus-time hint is localized but disabled. The skip button starts non-interactable;
        // its click calls pressSkiPBonusTimeComboHintBtn by name, so that spelling must match the
        // method.
        sym.text_bonusTimeHint.enabled = false;
        sym.skipBtn = Kit.Button("Skip", sym.transform, sym, "pressSkiPBonusTimeComboHintBtn");
        sym.skipBtn.interactable = false;
        // Fill comes last, so the hand-wired images, texts and tweens stay, and only still-empty
        // engine fields get blanks.
        Kit.Fill(sym);

        // Drops: gold coins, the story scroll, bonus-time coins and the three click items (one per phase).
        var coin = Kit.Prefab("GoldCoin");
        coin.SetActive(false);
        var gc = coin.AddComponent<obj_gold_coin>();
        gc.myValue = 1;
        gc.mySprite = coin.AddComponent<SpriteRenderer>();
        gc.finishSnd = Kit.Clips("coin_finish", 2);
        gc.text_coin_scale = Kit.Tween(Kit.Text("Value", coin.transform, "+1").gameObject, PunchScale, default, "", 0.5f, false);
        // The coin array holds a single prefab; Kit.Fill returns the component, hence .gameObject.
        pve.goldCoinPrefab = new[] { Kit.Fill(gc).gameObject };
        var scroll = Kit.Prefab("StoryScroll");
        scroll.SetActive(false);
        var ss = scroll.AddComponent<obj_story_scroll>();
        ss.mySprite = scroll.AddComponent<SpriteRenderer>();
        ss.optionbtn_scale = Kit.Tween(Kit.Obj("Scale", scroll.transform), PunchScale, default, "", 0.5f, false);
        pve.storyScrollPrefab = Kit.Fill(ss).gameObject;
        var lootCoin = Kit.Prefab("BonusCoin");
        lootCoin.SetActive(false);
        var lc = lootCoin.AddComponent<obj_lootbox_coin>();
        lootCoin.AddComponent<Rigidbody2D>();
        lootCoin.AddComponent<CircleCollider2D>();
        lootCoin.AddComponent<SpriteRenderer>();
        // The bonus coin's text_coin is the scene's gold label, the same object PvEResult gives
        // the end symbol and the result panel.
        lc.text_coin = pve.goldTextLabel;
        lc.text_coin_scale = Kit.Tween(Kit.Obj("Scale", lootCoin.transform), PunchScale, default, "", 0.5f, false);
        lc.gold_fall_snd = Kit.Clips("coin_fall", 2);
        lc.gold_got_snd = Kit.Clips("coin_got", 2);
        pve.lootboxGoldCoinPrefab = Kit.Fill(lc).gameObject;
        // There is one icon sprite per obj_drop_click_item.clickItemType name, in the order
        // Enum.GetNames returns. All three items share this array as both itemIcon and
        // itemFadeIcon.
        var icons = Kit.Sprites(System.Enum.GetNames(typeof(obj_drop_click_item.clickItemType)));
        pve.currentClickItemArray = new obj_drop_click_item[3];
        for (int i = 0; i < 3; i++)
        {
            var item = pve.currentClickItemArray[i] = Kit.Add<obj_drop_click_item>("ClickItem" + (i + 1), canvas, false);
            item.gameCTL = pve;
            item.itemIcon = item.itemFadeIcon = icons;
            item.gameObject.AddComponent<Image>();
            item.gameObject.AddComponent<Rigidbody2D>();
            // A 5-second PunchScale on the item itself, with auto-kill off; no field holds it.
            Kit.Tween(item.gameObject, PunchScale, default, "", 5, false);
            item.imageFadeIcon = Kit.Tween(Kit.Add<Image>("Fade", item.transform).gameObject, PunchScale, default, "", 2, false);
            // The fade icon's 2-second tween ends by calling the item's nextFunction.
            item.imageFadeIcon.onComplete.AddPersistentListener(item, "nextFunction");
            item.text_function = Kit.Text("Message", item.transform).gameObject;
            item.text_function.SetActive(false);
            Kit.Add<obj_click_item_toucharea>("TouchArea", item.transform).myCTL = item;
            Kit.Fill(item);
        }

        // Bonus time: what the first phase's target earns, and the two bonus-time symbols with their animation events.
        GameObject Got(string n, string term)
        {
            var t = Kit.Text(n, canvas, Loc(term));
            t.gameObject.SetActive(false);
            return t.gameObject;
        }
        // Each message is a hidden Text holding a localized term. Both bonus time messages use the
        // same PVE_GOT_BONUS_TIME term.
        pve.obj_gotBonusTime01 = Got("GotBonusTime1", "PVE_GOT_BONUS_TIME");
        pve.obj_gotBonusTime02 = Got("GotBonusTime2", "PVE_GOT_BONUS_TIME");
        pve.obj_gotBonusChest01 = Got("GotBonusChest", "PVE_GOT_BONUS_CHEST");
        GameObject Bonus(string n, int phase)
        {
            // Each bonus time symbol is hidden and knows its phase, 1 or 2. The phase also picks
            // its music, bgm_bonus1 or bgm_bonus2.
            var b = Kit.Add<obj_bonus_time>(n, canvas, false);
            b.myCTL = pve;
            b.bonusTimePhase = phase;
            b.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm_bonus" + phase };
            var an = b.gameObject.AddComponent<Animator>();
            // The five Entry events are listed in time order, from beginFillTextBackground at 0.2
            // s to disableMe at 3.5 s.
            foreach (var (m, t) in new[] { ("beginFillTextBackground", 0.2f), ("labelMoved01", 0.6f), ("moveDone_getReady", 2f), ("moveDone_go", 3f), ("disableMe", 3.5f) })
                an.AddEvent("Entry", t, m);
            b.text_bonusTime = Kit.Add<TextMeshProUGUI>("Message", b.transform);
            b.text_time_value = Kit.Add<TextMeshProUGUI>("Value", b.transform);
            return Kit.Fill(b).gameObject;
        }
        pve.obj_bouns01Symbol = Bonus("BonusTime1", 1);
        pve.obj_bouns02Symbol = Bonus("BonusTime2", 2);

        var guide = pve.firstGuidePanel = Kit.Add<ctl_first_guide>("FirstGuide", canvas, false);
        // The guide is hidden, and its steps Step1 to Step3 (terms PVE_GUIDE_01 to PVE_GUIDE_03)
        // are each hidden as well.
        guide.guideSteps = Enumerable.Range(1, 3).Select(i => Kit.Text("Step" + i, guide.transform, Loc("PVE_GUIDE_0" + i)).gameObject).ToArray();
        foreach (var s in guide.guideSteps) s.SetActive(false);

        // These three objects must exist before Fill(pve); PvEResult later builds on them.
        PvEEndObjects();
        // Last, so every field wired above keeps its value and only pve's remaining empty
        // engine-type fields get blanks.
        Kit.Fill(pve);
    }
}

// The Combat_PvE scene: ctl_pve_game with its sigils, slimes, chi skills, drops, bonus time and first-combat guide.
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] sigilColors = { "Red", "Green", "Purple", "White", "Yellow", "Blue" };

    static string Loc(string term) => I2.Loc.ScriptLocalization.Get(term);
    static AudioClip[] Clips(string n, int k) => Enumerable.Range(1, k).Select(i => new AudioClip { name = n + i }).ToArray();
    static Sprite[] Sprites(IEnumerable<string> names) => names.Select(n => new Sprite { name = n }).ToArray();

    // A DOTweenAnimation the scripts play by hand (a no-op punch), with its onComplete for scene wiring.
    static DOTweenAnimation Anim(GameObject go, float duration = 0.5f)
    {
        var a = go.AddComponent<DOTweenAnimation>();
        a.animationType = DOTweenAnimationType.PunchScale;
        a.duration = duration;
        a.autoPlay = a.autoKill = false;
        return a;
    }

    static GameObject Pooled<T>(string name, bool active = false) where T : MonoBehaviour
    {
        var go = Kit.Prefab(name);
        go.SetActive(active);
        Kit.Set(go.AddComponent<T>(), "isReady", true);
        return go;
    }

    // A slime prefab; its death animation (bAttack) ends by sending destroyMySelf.
    static GameObject Slime(string name)
    {
        var go = Pooled<obj_slime>(name);
        var s = go.GetComponent<obj_slime>();
        s.myAnimator = go.AddComponent<Animator>();
        s.myAnimator.AddEvent("bAttack", 0.5f, "destroyMySelf");
        go.AddComponent<SpriteRenderer>();
        s.hitSound = Clips("slime_hit", 2);
        s.deadHitSound = Clips("slime_dead", 2);
        s.disappearSound = Clips("slime_gone", 2);
        Kit.Text("Label", go.transform, name);
        Kit.Fill(s);
        return go;
    }

    static void PvEBase()
    {
        canvas = Kit.Add<Canvas>("Canvas").transform;
        pve = Kit.Add<ctl_pve_game>("Game", canvas);
        pve.bGotBonusChest = false;
        var am = pve.myAM = Kit.Add<AM_PvE>("AM", canvas);
        am.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm_pve" };
        am.sigilBtnSounds = Clips("sigil", 6);
        am.chiSnd = Clips("chi", 3);
        am.runeSlashHit = Clips("rune_slash_hit", 3);
        Kit.Fill(am);

        pve.backGroundArray = Enumerable.Range(1, 4).Select(i => Kit.Add<Image>("Background" + i, canvas, false).gameObject).ToArray();
        var pool = pve.objectPoolContainer = Kit.Obj("Pool", pve.transform, false).transform;
        var mons = pve.slimeSpawnContainer = Kit.Obj("Monsters", pve.transform).transform;
        pve.monPosArray = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            pve.monPosArray[i] = Kit.Add<obj_mon_start_point>("Point" + (i + 1), mons).transform;
            pve.monPosArray[i].position = new Vector3(-1.5f + i % 3 * 1.5f, -3f + i / 3, 0);
        }
        pve.slimeNormalPrefabs = new[] { Slime("Slime") };
        pve.slimeAcidPrefabs = new[] { Slime("AcidSlime") };
        pve.slimeSkeletonPrefabs = new[] { Slime("SkeletonSlime") };
        foreach (model_monster.mID id in System.Enum.GetValues(typeof(model_monster.mID)))
            Resources.Register("Prefabs/Monster/" + id + "_Prefabs", Slime(id.ToString()));

        var smoke = Pooled<obj_smoke>("Smoke");
        smoke.AddComponent<Animator>().AddEvent("Entry", 1f, "returnToPool");
        pve.smokePrefabs = new[] { smoke };
        var chi = pve.chiFillIcon = Kit.Add<Image>("Chi", canvas);
        chi.fillAmount = 0.57f;
        string[] classes = { "Fighter", "Shaman", "Wizard" };
        pve.usEmptySpriteArray = Sprites(classes.Select(c => "chi_empty_" + c));
        pve.usFullSpriteArray = Sprites(classes.Select(c => "chi_full_" + c));
        var spark = pve.tailSparkPrefab = Pooled<obj_chi_tailspark>("TailSpark");
        var ts = spark.GetComponent<obj_chi_tailspark>();
        ts.gameCTLObj = pve.gameObject;
        ts.chiBar = chi.transform;
        ts.myChild = Kit.Obj("Spark", spark.transform).transform;
        spark.AddComponent<Rigidbody>();
        pve.magicMissilePrefab = Pooled<obj_particle_lighting>("Lightning");
        Kit.Fill(pve.magicMissilePrefab.GetComponent<obj_particle_lighting>());
        pve.hitTextContainer = Kit.Obj("Combo", canvas).transform;
        var hit = pve.hitTextPrefab = Pooled<ui_hit_text>("HitText", true);
        hit.GetComponent<ui_hit_text>().gameCTL = pve;
        hit.AddComponent<TextMeshProUGUI>();

        pve.sprite_hundredFistBtn1 = Kit.Button("HundredFist", canvas, pve, "OnClickHundredFistBtn", false).gameObject;
        pve.sprite_hundredFistBtn2 = Kit.Button("RuneSlash", canvas, pve, "OnClickRuneSlashBtn", false).gameObject;
        pve.obj_clickHand = Kit.Obj("ClickHand", canvas, false);
        pve.obj_slashHand = Kit.Obj("SlashHand", canvas, false);

        // The sigil row: five symbols 240 apart, the front one first; new ones enter at Origin (the fifth place).
        var row = pve.sigilSymbolContainer = Kit.Obj("Sigils", canvas).transform;
        var origin = Kit.Obj("Origin", row).transform;
        origin.localPosition = new Vector3(960, 0, 0);
        var sigilSprites = Sprites(sigilColors.Select(c => "sigil_" + c));
        ui_sigil_symbol Symbol(GameObject go, int step)
        {
            var s = go.AddComponent<ui_sigil_symbol>();
            go.AddComponent<Image>();
            s.spriteArray = sigilSprites;
            s.originalPoint = origin;
            s.myMoveStep = step;
            s.isInUse = true;
            go.transform.localPosition = new Vector3(240 * step, 0, 0);
            return s;
        }
        pve.symbolArray = Enumerable.Range(0, 5).Select(i => Symbol(Kit.Obj("Sigil" + (i + 1), row), i)).ToList();
        pve.sigilSymbolPrefab = Symbol(Kit.Prefab("Sigil"), 4).gameObject;

        // Each class's sigil buttons, in the L, M, R and custom sets.
        RegisterRuneArt();
        var panel = pve.sigilBtnPanel = Kit.Add<panel_sigil_button>("SigilButtons", canvas);
        int[][] classColors = { new[] { 1, 4 }, new[] { 2, 3, 4 }, new[] { 1, 2, 5, 6 } };
        string[] sets = { "L", "M", "R", "Custom" };
        var groups = sets.Select(_ => new GameObject[3]).ToArray();
        panel.obj_sigilButton_Class = new GameObject[3];
        for (int c = 0; c < 3; c++)
        {
            panel.obj_sigilButton_Class[c] = Kit.Obj(classes[c], panel.transform, false);
            for (int g = 0; g < 4; g++)
            {
                groups[g][c] = Kit.Obj(sets[g], panel.obj_sigilButton_Class[c].transform, false);
                foreach (int n in classColors[c])
                {
                    var b = Kit.Button(sigilColors[n - 1], groups[g][c].transform, null, null).gameObject.AddComponent<ui_sigil_btn>();
                    b.myClass = (GS.CHAR_CLASS)c;
                    b.myNumber = n;
                    b.gameCTLObj = pve.gameObject;
                }
            }
        }
        panel.obj_sigilButton_L = groups[0];
        panel.obj_sigilButton_M = groups[1];
        panel.obj_sigilButton_R = groups[2];
        panel.obj_sigilButton_Custom = groups[3];
        Transform Custom(int c, string color) => groups[3][c].transform.Find(color);
        panel.btn_fight_red = Custom(0, "Red");
        panel.btn_fight_white = Custom(0, "White");
        panel.btn_shaman_green = Custom(1, "Green");
        panel.btn_shaman_purple = Custom(1, "Purple");
        panel.btn_shaman_white = Custom(1, "White");
        panel.btn_wizard_red = Custom(2, "Red");
        panel.btn_wizard_green = Custom(2, "Green");
        panel.btn_wizard_yellow = Custom(2, "Yellow");
        panel.btn_wizard_blue = Custom(2, "Blue");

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
        pve.bonusScoreReferenceCurve01 = Anim(Kit.Obj("BonusIn", canvas));
        pve.bonusScoreReferenceCurve02 = Anim(Kit.Obj("BonusOut", canvas));
        pve.bonusScoreReferenceCurve02.transform.localPosition = new Vector3(1200, 0, 0);
        pve.text_testChi = Kit.Text("TestChi", canvas);
        pve.text_testChi.gameObject.SetActive(false);
        pve.optionButton = Kit.Button("OptionButton", Kit.Obj("Option", canvas).transform, null, null).transform;
        var gold = Kit.Add<obj_gold_label>("Gold", canvas);
        gold.text_value = gold.gameObject.AddComponent<Text>();
        pve.goldTextLabel = gold.transform;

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
        Anim(sym.text_mode.gameObject).onComplete.AddPersistentListener(sym, "Sound_TextRun");
        sym.text_title = Kit.Text("Title", sym.container_badget.transform);
        sym.textBackground = Kit.Add<Image>("Countdown", sym.transform);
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
        sym.text_bonusTimeHint.enabled = false;
        sym.skipBtn = Kit.Button("Skip", sym.transform, sym, "pressSkiPBonusTimeComboHintBtn");
        sym.skipBtn.interactable = false;
        Kit.Fill(sym);

        // Drops: gold coins, the story scroll, bonus-time coins and the three click items (one per phase).
        var coin = Kit.Prefab("GoldCoin");
        coin.SetActive(false);
        var gc = coin.AddComponent<obj_gold_coin>();
        gc.myValue = 1;
        gc.mySprite = coin.AddComponent<SpriteRenderer>();
        gc.finishSnd = Clips("coin_finish", 2);
        gc.text_coin_scale = Anim(Kit.Text("Value", coin.transform, "+1").gameObject);
        pve.goldCoinPrefab = new[] { Kit.Fill(gc).gameObject };
        var scroll = Kit.Prefab("StoryScroll");
        scroll.SetActive(false);
        var ss = scroll.AddComponent<obj_story_scroll>();
        ss.mySprite = scroll.AddComponent<SpriteRenderer>();
        ss.optionbtn_scale = Anim(Kit.Obj("Scale", scroll.transform));
        pve.storyScrollPrefab = Kit.Fill(ss).gameObject;
        var lootCoin = Kit.Prefab("BonusCoin");
        lootCoin.SetActive(false);
        var lc = lootCoin.AddComponent<obj_lootbox_coin>();
        lootCoin.AddComponent<Rigidbody2D>();
        lootCoin.AddComponent<CircleCollider2D>();
        lootCoin.AddComponent<SpriteRenderer>();
        lc.text_coin = gold.transform;
        lc.text_coin_scale = Anim(Kit.Obj("Scale", lootCoin.transform));
        lc.gold_fall_snd = Clips("coin_fall", 2);
        lc.gold_got_snd = Clips("coin_got", 2);
        pve.lootboxGoldCoinPrefab = Kit.Fill(lc).gameObject;
        var icons = Sprites(System.Enum.GetNames(typeof(obj_drop_click_item.clickItemType)));
        pve.currentClickItemArray = new obj_drop_click_item[3];
        for (int i = 0; i < 3; i++)
        {
            var item = pve.currentClickItemArray[i] = Kit.Add<obj_drop_click_item>("ClickItem" + (i + 1), canvas, false);
            item.gameCTL = pve;
            item.itemIcon = item.itemFadeIcon = icons;
            item.gameObject.AddComponent<Image>();
            item.gameObject.AddComponent<Rigidbody2D>();
            Anim(item.gameObject, 5f);
            item.imageFadeIcon = Anim(Kit.Add<Image>("Fade", item.transform).gameObject, 2f);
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
        pve.obj_gotBonusTime01 = Got("GotBonusTime1", "PVE_GOT_BONUS_TIME");
        pve.obj_gotBonusTime02 = Got("GotBonusTime2", "PVE_GOT_BONUS_TIME");
        pve.obj_gotBonusChest01 = Got("GotBonusChest", "PVE_GOT_BONUS_CHEST");
        GameObject Bonus(string n, int phase)
        {
            var b = Kit.Add<obj_bonus_time>(n, canvas, false);
            b.myCTL = pve;
            b.bonusTimePhase = phase;
            b.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm_bonus" + phase };
            var an = b.gameObject.AddComponent<Animator>();
            foreach (var (m, t) in new[] { ("beginFillTextBackground", 0.2f), ("labelMoved01", 0.6f), ("moveDone_getReady", 2f), ("moveDone_go", 3f), ("disableMe", 3.5f) })
                an.AddEvent("Entry", t, m);
            b.text_bonusTime = Kit.Add<TextMeshProUGUI>("Message", b.transform);
            b.text_time_value = Kit.Add<TextMeshProUGUI>("Value", b.transform);
            return Kit.Fill(b).gameObject;
        }
        pve.obj_bouns01Symbol = Bonus("BonusTime1", 1);
        pve.obj_bouns02Symbol = Bonus("BonusTime2", 2);

        var guide = pve.firstGuidePanel = Kit.Add<ctl_first_guide>("FirstGuide", canvas, false);
        guide.guideSteps = Enumerable.Range(1, 3).Select(i => Kit.Text("Step" + i, guide.transform, Loc("PVE_GUIDE_0" + i)).gameObject).ToArray();
        foreach (var s in guide.guideSteps) s.SetActive(false);

        PvEEndObjects();
        Kit.Fill(pve);
    }
}

// Combat_PvE part (issue 5): the end symbol and its bonus lootbox, the result panel (count-up, EXP, rank-up chest, mimic, ads), the statistics.
using System;
using System.Linq;
using DG.Tweening;
using static DG.Tweening.DOTweenAnimationType;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The three objects ctl_pve_game holds; PvEResult builds them out.
    static void PvEEndObjects()
    {
        // All three start hidden. PvEBase calls this before Kit.Fill(pve), which would otherwise
        // give obj_endSymbol a blank object.
        pve.obj_endSymbol = Kit.Obj("EndSymbol", canvas, false);
        pve.statisticPanel = Kit.Add<ui_statistic_panel>("Statistic", canvas, false);
        pve.combatResultPanel = Kit.Add<ui_result_panel>("Result", canvas, false);
    }

    /// <summary>
    /// Reads what PvEBase left in pve (end symbol, both panels, gold label, AM), so PvEBase must
    /// have run first or these reads fail.
    /// </summary>
    static partial void PvEResult()
    {
        var gold = pve.goldTextLabel;
        var result = pve.combatResultPanel;
        var r = result.transform;
        result.myAM = pve.myAM;
        result.gameCTL = pve;
        // The explicit cast needs the new object's transform to be a RectTransform; otherwise it
        // throws InvalidCastException.
        var w = result.container_resultWindow = (RectTransform)Kit.Obj("Window", r).transform;

        // The end symbol: its text background fills, TIME and UP! slide in (IN) and out (Exit, which ends in endAnimate).
        var end = pve.obj_endSymbol.AddComponent<obj_end_symbol>();
        var e = end.transform;
        end.myCTL = pve;
        // The end symbol and the result panel share this window.
        end.container_resultWindow = w;
        end.backgroundContainer = Kit.Add<CanvasGroup>("Background", e);
        end.textBackground = Kit.Add<Image>("TextBackground", end.backgroundContainer.transform);
        end.textBackground.fillAmount = 0;
        // The fade tween keeps Kit.Tween's defaults: 0.4 seconds, with auto-kill on.
        end.textbg_fade = Kit.Tween(end.textBackground.gameObject, DOTweenAnimationType.Fade, Vector3.zero);
        DOTweenAnimation Slide(string n, string text, float x)
        {
            var go = Kit.Text(n, end.backgroundContainer.transform, text).gameObject;
            // IN is a from-tween, so the text starts at x and moves to its laid-out place. Exit is
            // relative and moves a further x after a 3-second delay; Slide returns Exit. For Left,
            // x = -1200: it enters from -1200 and exits 1200 further left.
            Kit.Tween(go, LocalMove, new Vector3(x, 0, 0), "IN").isFrom = true;
            var exit = Kit.Tween(go, LocalMove, new Vector3(x, 0, 0), "Exit");
            exit.isRelative = true;
            exit.delay = 3;
            return exit;
        }
        (end.text_left = Slide("Left", "TIME", -1200)).onComplete.AddPersistentListener(end, "endAnimate");
        // Right mirrors Left from +1200; only Left's Exit calls endAnimate.
        end.text_right = Slide("Right", "UP!", 1200);
        end.crashParticle = Kit.Add<ParticleSystem>("crashParticle", e, false).gameObject;
        end.smoke01 = Kit.Obj("smoke01", e, false);
        end.smoke02 = Kit.Obj("smoke02", e, false);
        end.text_bonus_lootbox = Kit.Text("BonusLootbox", end.backgroundContainer.transform, Loc("PVE_BONUS_LOOTBOX")).gameObject;
        // A scale x of 0 leaves the lootbox text collapsed to zero width.
        end.text_bonus_lootbox.transform.localScale = new Vector3(0, 1, 1);
        Kit.Tween(end.text_bonus_lootbox, PunchScale, default, "", 0.5f, false);
        end.text_coin = gold.gameObject;
        // In ChestPrefabs' result, index 2 holds the end symbol's lootbox container and index 0
        // the result panel's chest container.
        var prefabs = ChestPrefabs(null, result, end, gold);
        end.container_lootbox = prefabs[2].transform;
        // Passing true includes inactive children in the search.
        var box = prefabs[2].GetComponentInChildren<obj_lootbox>(true);
        box.bIsGambleBox = false;
        Kit.Fill(end);

        // The result window: score, combo and kills counting up with their bests and new-record marks, the class rank and EXP bar.
        foreach (var (n, f) in new[] { ("Score", "score"), ("Combo", "combo"), ("Kills", "kill") })
        {
            // For each pair, Kit.Set composes names such as text_score_value,
            // text_score_best_value and text_score_new_record (text_kill_... for Kills). A name
            // with no matching field throws.
            var t = Kit.Text(n, w, "0");
            var c = t.gameObject.AddComponent<ui_count_text>();
            c.resultCTL = result;
            c.text_value = t;
            c.myAM = pve.myAM;
            c.mySound = new AudioClip { name = "count" };
            c.myNewRecordSound = new AudioClip { name = "new_record" };
            Kit.Set(result, "text_" + f + "_value", t);
            Kit.Set(result, "text_" + f + "_best_value", Kit.Text(n + "Best", w));
            var nr = Kit.Text(n + "New", w, "New record!");
            nr.enabled = false;
            Kit.Set(result, "text_" + f + "_new_record", nr);
        }
        result.text_charlv = Kit.Text("Class", w);
        result.text_exp_value = Kit.Text("Exp", w);
        result.image_exp_bar_fill = Kit.Add<Image>("Fill", Kit.Obj("ExpBar", w).transform);
        result.expBarSound = Kit.Add<AudioSource>("ExpBarSound", w);
        result.expBarSound.clip = new AudioClip { name = "exp_bar", length = 2 };
        // The skip button starts hidden and calls pressSkipCaculateBtn on the result panel.
        result.btn_skipResultCaculate = Kit.Button("Skip", w, result, "pressSkipCaculateBtn", false).gameObject;

        // Rank up: its message over a filling band; the chest falls in here; the loot it gives shows in ChestItem.
        var rank = result.container_rankup = Kit.Obj("RankUp", r, false);
        rank.AddComponent<CanvasGroup>();
        result.container_rankupText = Kit.Add<CanvasGroup>("RankUpText", rank.transform);
        result.textBackground = Kit.Add<Image>("TextBackground", result.container_rankupText.transform);
        result.rankupMessage = Kit.Add<TextMeshProUGUI>("Message", result.container_rankupText.transform);
        Kit.Tween(result.rankupMessage.gameObject, PunchScale, default, "", 0.5f, false);
        result.container_chest = prefabs[0].transform;
        var item = result.obj_ChestItem = Kit.Obj("ChestItem", r, false);
        // ChestItem scales in from zero when its tween plays.
        Kit.Tween(item, Scale, Vector3.zero).isFrom = true;
        Skins(null);
        RegisterBadgeArt();
        result.lootCTL = Loot(item, item.transform);
        result.container_lootText = LootText(item.transform, result, "text_lootType", "text_lootName", "text_goldValue");

        // The ads box the reward video drops: its coins fly to the gold label.
        var ads = GoldBox<obj_ads_box>("adsbox", box.lootboxGoldCoinPrefab);
        ads.resultPanelCTL = result;
        ads.btnSkip = Kit.Obj("btnSkip", ads.transform, false);
        // The result panel's lootbox container is the ads box's parent, not the ads box itself.
        result.container_lootbox = Kit.Fill(ads).transform.parent;

        // The outsider watcher: moves between three places; a tap asks to watch an ad.
        var wp = Kit.Add<outsiderWatcherPanel>("Watcher", r, false);
        result.panel_outsiderWatcher = wp.gameObject;
        wp.resultPanel = result;
        wp.watcherPosArray = Enumerable.Range(1, 3).Select(i => Kit.Obj("Place" + i, wp.transform).transform).ToArray();
        // The watcher starts under Place1.
        var watcher = Kit.Add<obj_outsider_watcher>("OutsiderWatcher", wp.watcherPosArray[0]);
        watcher.myCTL = wp;
        wp.oOutsiderWatcher = watcher.transform;
        wp.oOutsiderWatcherImage = Kit.Add<Image>("Image", watcher.transform).transform;
        wp.watcherTween = Kit.Tween(watcher.gameObject, Scale, Vector3.one, "ZoomIn", kill: false);   // restarted at each move
        // No field holds ZoomOut, so it is reached only by its id; auto-kill is off, as for
        // ZoomIn.
        Kit.Tween(watcher.gameObject, Scale, Vector3.zero, "ZoomOut", kill: false);
        wp.textSpeak01 = Kit.Text("Speak1", watcher.transform);
        wp.textSpeak02 = Kit.Text("Speak2", watcher.transform);
        wp.textSpeak01.enabled = wp.textSpeak02.enabled = false;
        wp.askADPanel = Kit.Add<ui_panel_fade>("AskAD", wp.transform, false);
        wp.askADDescription = Kit.Text("Description", wp.askADPanel.transform);
        Btn("Watch", wp.askADPanel.transform, wp, "startWatchAD");
        Btn("No", wp.askADPanel.transform, wp, "cancelWatchAD");
        Kit.Fill(watcher);
        Kit.Fill(wp);

        // The buttons: replay, main menu (the back key's), statistics (pausing the watcher).
        var bp = result.buttonPanel = Kit.Add<CanvasGroup>("Buttons", w);
        // The button panel starts transparent and non-interactable.
        bp.alpha = 0;
        bp.interactable = false;
        Btn("Replay", bp.transform, result, "btn_Replay");
        // The Main menu button also carries a ui_close_button, stored as replayBtnBackKey.
        result.replayBtnBackKey = Btn("MainMenu", bp.transform, result, "btn_MainMenu", true, "Main menu").gameObject.AddComponent<ui_close_button>();
        var stat = pve.statisticPanel;
        var statFade = Panel(stat);
        var open = Btn("Statistics", bp.transform, statFade, "enabelPanel", false);
        // Opening the statistics pauses the watcher's moves, and the statistics panel's close
        // button resumes them, so the two listeners work as a pair.
        open.onClick.AddPersistentListener(wp, "pauseOutsiderMove");
        statFade.myCloseBtn.GetComponent<Button>().onClick.AddPersistentListener(wp, "resumeOutsiderMove");
        result.btn_statistic = open.gameObject;
        result.obj_fadeOut = Kit.Add<Image>("FadeOut", r, false).gameObject;
        // objToRelease is an empty array, not null.
        result.objToRelease = new GameObject[0];
        // This is the same gold label the end symbol holds.
        result.text_coin = gold.gameObject;
        Kit.Fill(result);

        // The statistics: per phase its score, target, misses, skills and the click item taken (or N/A).
        for (int i = 1; i <= 3; i++)
        {
            var p = Kit.Obj("Phase" + i, stat.transform).transform;
            // Per phase, s is _01, _02 or _03, so the fields become text_score_01,
            // text_threshold_02 and so on.
            string s = "_0" + i;
            Func<string, string, Text> field = (n, f) => { var t = Kit.Text(n, p); Kit.Set(stat, f + s, t); return t; };
            var title = Kit.Text("Title", p, Loc("COMBAT_RESULT_TURN" + s));
            // Phase 1's title is built but not stored; phases 2 and 3 set text_turn_02 and
            // text_turn_03.
            if (i > 1) Kit.Set(stat, "text_turn" + s, title);
            var texts = new[] { field("Score", "text_score"), field("Target", "text_threshold"), field("Misses", "text_miss"),
                field("Skills", "text_skill_trigger"), field("Item", "text_item"), field("NA", "text_item_NA") };
            texts[5].text = "N/A";
            Kit.Set(stat, "image_item_icon" + s, Kit.Add<Image>("ItemIcon", p));
            // Only phases 2 and 3 also store their six texts, as turn2_text_field and
            // turn3_text_field, in the order score, target, misses, skills, item, N/A.
            if (i > 1) Kit.Set(stat, "turn" + i + "_text_field", texts);
        }
        // The total score text sits directly under the statistics panel, outside the phase
        // objects.
        stat.text_score_total = Kit.Text("Total", stat.transform);
    }
}

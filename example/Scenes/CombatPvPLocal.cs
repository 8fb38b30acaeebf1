// The Combat_PvP_Local scene: ctl_pvp_local_game against a monster, with its sigil row, sigil buttons, chi and HP bars and skill icons.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void CombatPvPLocal()
    {
        RegisterRuneArt();
        string[] sigilColours = { "red", "green", "purple", "white", "yellow", "blue" };
        DOTweenAnimation Punch(GameObject go, DOTweenAnimationType type, Vector3 v)
        {
            var a = go.AddComponent<DOTweenAnimation>();
            a.animationType = type; a.endValueV3 = v; a.duration = 0.3f; a.autoPlay = false; a.autoKill = false;
            return a;
        }
        var c = Kit.Obj("Canvas").transform;
        var game = Kit.Add<ctl_pvp_local_game>("Game", c);
        var g = game.transform;
        game.gameObject.AddComponent<PhotonView>();
        game.combatCTL = game.gameObject.AddComponent<ctl_pvp_local_combat>();
        game.combatCTL.gameCTL = game;

        foreach (var side in new[] { "Player", "Enemy" })
        {
            var chi = Kit.Add<Image>("image_" + side + "ChiFillIcon", g);
            chi.transform.localPosition = new Vector3(side == "Player" ? -400 : 400, 300, 0);
            Kit.Set(game, "image_" + side + "ChiFillIcon", chi);
            Kit.Set(game, side == "Player" ? "chiAddScale" : "enemyChiAddScale", Punch(chi.gameObject, DOTweenAnimationType.PunchScale, Vector3.one * 0.2f));
            Kit.Set(game, "image_" + side + "HPBar", Kit.Fill(Kit.Add<obj_fillBar>("image_" + side + "HPBar", g)));
            for (int i = 1; i <= 2; i++)
            {
                string f = side.ToLower() + "Skill0" + i + "EmptySprite";
                var icon = Kit.Add<ui_skill_icon>(f, g);
                icon.gameObject.AddComponent<Image>();
                var at = new Vector3(i * 150 - (side == "Player" ? 450 : -150), side == "Player" ? -400 : 600, 0);
                icon.tOriginalPos = Kit.Obj(f + "Start", g).transform;
                icon.tOriginalPos.localPosition = at - new Vector3(150, 0, 0);
                icon.tTargetPos = Kit.Obj(f + "End", g).transform;
                icon.tTargetPos.localPosition = at;
                Kit.Set(game, f, Kit.Fill(icon));
            }
        }

        var row = Kit.Obj("Symbols", c).transform;
        game.sigilSymbolContainer = row;
        var start = Kit.Obj("SymbolStart", row).transform;
        start.localPosition = new Vector3(960, 0, 0);
        var art = new Sprite[6];
        for (int i = 0; i < 6; i++) art[i] = new Sprite { name = sigilColours[i] };
        ui_sigil_symbol Symbol(GameObject go)
        {
            go.AddComponent<Image>();
            var s = go.AddComponent<ui_sigil_symbol>();
            s.spriteArray = art; s.originalPoint = start; s.gameCTLObj = game.gameObject;
            return s;
        }
        var prefab = Kit.Prefab("Symbol");
        Symbol(prefab);
        game.sigilSymbolPrefab = prefab;
        game.symbolArray = new List<ui_sigil_symbol>();
        for (int i = 0; i < 5; i++)
        {
            var s = Symbol(Kit.Obj("Symbol", row));
            s.myMoveStep = i; s.isInUse = true;
            s.transform.localPosition = new Vector3(i * 240, 0, 0);
            game.symbolArray.Add(s);
        }

        game.objectPoolContainer = Kit.Obj("Pool", c).transform;
        game.SparkSpawnPoint = Kit.Obj("Sparks", c).transform;
        var spark = Kit.Prefab("TailSpark");
        spark.SetActive(false);
        spark.AddComponent<Rigidbody>();
        var ts = spark.AddComponent<obj_chi_tailspark>();
        ts.gameCTLObj = game.gameObject; ts.chiBar = game.image_PlayerChiFillIcon.transform; ts.isReady = true;
        ts.myChild = Kit.Obj("myChild", spark.transform).transform;
        game.tailSparkPrefab = spark;

        var panel = Kit.Add<panel_sigil_button>("SigilButtons", c);
        game.sigilBtnPanel = panel;
        string[] classes = { "Fighter", "Shaman", "Wizard" }, prefixes = { "fight", "shaman", "wizard" }, layouts = { "L", "M", "R", "Custom" };
        int[][] numbers = { new[] { 1, 4 }, new[] { 2, 3, 4 }, new[] { 1, 2, 5, 6 } };
        var sets = new GameObject[4][];
        for (int p = 0; p < 4; p++) sets[p] = new GameObject[3];
        panel.obj_sigilButton_Class = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            var cls = Kit.Obj(classes[k], panel.transform, false);
            panel.obj_sigilButton_Class[k] = cls;
            for (int p = 0; p < 4; p++)
            {
                sets[p][k] = Kit.Obj(layouts[p], cls.transform, false);
                for (int i = 0; i < numbers[k].Length; i++)
                {
                    string colour = sigilColours[numbers[k][i] - 1];
                    var b = Kit.Button(colour, sets[p][k].transform, null, null);
                    b.transform.localPosition = new Vector3(p * 150 - 450 + i * 250, -700, 0);
                    var sb = b.gameObject.AddComponent<ui_sigil_btn>();
                    sb.myClass = (GS.CHAR_CLASS)k; sb.myNumber = numbers[k][i]; sb.gameCTLObj = game.gameObject;
                    if (p == 3) Kit.Set(panel, "btn_" + prefixes[k] + "_" + colour, b.transform);
                }
            }
        }
        panel.obj_sigilButton_L = sets[0]; panel.obj_sigilButton_M = sets[1];
        panel.obj_sigilButton_R = sets[2]; panel.obj_sigilButton_Custom = sets[3];

        game.tranCombatEnemyContainer = Kit.Obj("Enemy", c).transform;
        var enemies = Kit.Obj("Enemies", c, false).transform;
        var ids = new[] { model_pvp_monster.MON_ID.MON_000_WEAK_RAT, model_pvp_monster.MON_ID.MON_001_BRAIN_LEECH };
        game.aryCombatEnemy = new obj_combatEnemy[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            var e = Kit.Add<obj_combatEnemy>(i == 0 ? "WeakRat" : "BrainLeech", enemies);
            e.myMonPictID = ids[i]; e.combatCTL = game.combatCTL; e.gameCTL = game;
            Kit.Text("Name", e.transform, i == 0 ? "Weak Rat" : "Brain Leech");
            Punch(e.gameObject, DOTweenAnimationType.PunchPosition, new Vector3(0, -60, 0));
            game.aryCombatEnemy[i] = e;
        }

        game.obj_endSymbol = Kit.Obj("EndSymbol", c, false);
        Kit.Text("Text", game.obj_endSymbol.transform, "END");
        Kit.Fill(game);
    }
}

// The Combat_PvP_Local scene: ctl_pvp_local_game against a monster, with its sigil row, sigil buttons, chi and HP bars and skill icons.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Many game fields are set by name through Kit.Set. It throws ArgumentException at build time
    /// if a composed name such as image_PlayerHPBar matches no field.
    /// </summary>
    static void CombatPvPLocal()
    {
        RegisterRuneArt();
        // Six colour names serve as the sigil sprite names and are passed to SigilButtons.
        string[] sigilColours = { "red", "green", "purple", "white", "yellow", "blue" };
        // Unlike Combat_PvE, the canvas here is a plain object with no Canvas component.
        var c = canvas = Kit.Obj("Canvas").transform;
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
            Kit.Set(game, side == "Player" ? "chiAddScale" : "enemyChiAddScale", Kit.Tween(chi.gameObject, DOTweenAnimationType.PunchScale, Vector3.one * 0.2f, "", 0.3f, false));
            Kit.Set(game, "image_" + side + "HPBar", Kit.Fill(Kit.Add<obj_fillBar>("image_" + side + "HPBar", g)));
            for (int i = 1; i <= 2; i++)
            {
                // Field names come out as playerSkill01EmptySprite, playerSkill02EmptySprite,
                // enemySkill01EmptySprite and enemySkill02EmptySprite.
                string f = side.ToLower() + "Skill0" + i + "EmptySprite";
                var icon = Kit.Add<ui_skill_icon>(f, g);
                icon.gameObject.AddComponent<Image>();
                // Player icons sit at x = -300 and 0, y = -400; enemy icons sit at x = 300 and
                // 450, y = 600. Each start point is 150 to the left of its target.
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
        var art = Kit.Sprites(sigilColours);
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
            // The five row symbols all share the name Symbol and get steps 0 to 4 at x = 0 to 960.
            var s = Symbol(Kit.Obj("Symbol", row));
            s.myMoveStep = i; s.isInUse = true;
            s.transform.localPosition = new Vector3(i * 240, 0, 0);
            game.symbolArray.Add(s);
        }

        game.objectPoolContainer = Kit.Obj("Pool", c).transform;
        game.SparkSpawnPoint = Kit.Obj("Sparks", c).transform;
        // This reads image_PlayerChiFillIcon, which Kit.Set wrote in the side loop, so that loop
        // must run first.
        game.tailSparkPrefab = TailSpark(game.gameObject, game.image_PlayerChiFillIcon.transform);

        // The callback moves only buttons whose p is below 3, to x = p × 150 - 450 + i × 250 and y
        // = -700. For example, p = 2 and i = 1 give x = 100.
        game.sigilBtnPanel = SigilButtons("SigilButtons", c, game.gameObject, sigilColours, false,
            (b, p, i) => { if (p < 3) b.transform.localPosition = new Vector3(p * 150 - 450 + i * 250, -700, 0); });

        game.tranCombatEnemyContainer = Kit.Obj("Enemy", c).transform;
        var enemies = Kit.Obj("Enemies", c, false).transform;
        var ids = new[] { model_pvp_monster.MON_ID.MON_000_WEAK_RAT, model_pvp_monster.MON_ID.MON_001_BRAIN_LEECH };
        game.aryCombatEnemy = new obj_combatEnemy[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            // Index 0 is the weak rat and index 1 the brain leech, matching ids; both sit under
            // the hidden Enemies object.
            var e = Kit.Add<obj_combatEnemy>(i == 0 ? "WeakRat" : "BrainLeech", enemies);
            e.myMonPictID = ids[i]; e.combatCTL = game.combatCTL; e.gameCTL = game;
            Kit.Text("Name", e.transform, i == 0 ? "Weak Rat" : "Brain Leech");
            Kit.Tween(e.gameObject, DOTweenAnimationType.PunchPosition, new Vector3(0, -60, 0), "", 0.3f, false);
            game.aryCombatEnemy[i] = e;
        }

        game.obj_endSymbol = Kit.Obj("EndSymbol", c, false);
        Kit.Text("Text", game.obj_endSymbol.transform, "END");
        // Fill runs after all hand wiring, so only the game's still-empty engine fields get
        // blanks.
        Kit.Fill(game);
        // The option button has no listener of its own; CombatOptions adds pauseGame and
        // enabelPanel to it.
        CombatOptions(game.gameObject, Kit.Button("OptionButton", Kit.Obj("Option", c).transform, null, null).transform);
    }
}

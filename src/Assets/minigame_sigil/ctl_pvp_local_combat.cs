/*
 * Applies rune damage between the player's and the enemy's monsters in a local PvP round. Each
 * side's trigger method always fires its main rune. It then fires each sub-skill rune whose slot
 * sprite on gameCTL reports bIamReady, calling that sprite's triggerSkill first. triggerSkill
 * picks the opposing monster as target, and damageTarget lowers its HP and asks gameCTL to redraw
 * the HP bars.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ctl_pvp_local_combat : MonoBehaviour {
    public ctl_pvp_local_game gameCTL;

    public model_pvp_monster oCombatEnemy;
    public model_pvp_monster oCombatPlayer;

    public void triggerPlayerMainSkill() {
        triggerSkill(oCombatPlayer.Skill_Main.rune, true);
        if (gameCTL.playerSkill01EmptySprite.bIamReady) {
            gameCTL.playerSkill01EmptySprite.triggerSkill();
            triggerSkill(oCombatPlayer.Skill_Sub01.rune, true);
        }
        if (gameCTL.playerSkill02EmptySprite.bIamReady) {
            gameCTL.playerSkill02EmptySprite.triggerSkill();
            triggerSkill(oCombatPlayer.Skill_Sub02.rune, true);
        }
    }

    /// <summary>
    /// Mirror of triggerPlayerMainSkill using the enemy's slot sprites and passing false, so the
    /// damage lands on the player's monster.
    /// </summary>
    public void triggerEnemyMainSkill() {
        triggerSkill(oCombatEnemy.Skill_Main.rune, false);
        if (gameCTL.enemySkill01EmptySprite.bIamReady) {
            gameCTL.enemySkill01EmptySprite.triggerSkill();
            triggerSkill(oCombatEnemy.Skill_Sub01.rune, false);
        }
        if (gameCTL.enemySkill02EmptySprite.bIamReady) {
            gameCTL.enemySkill02EmptySprite.triggerSkill();
            triggerSkill(oCombatEnemy.Skill_Sub02.rune, false);
        }
    }

    private void triggerSkill(model_rune r, bool casterIsPlayer) {
        model_pvp_monster caster, itselfArea, enemyArea;

        if (casterIsPlayer) {
            caster = oCombatPlayer;
            itselfArea = oCombatPlayer;
            enemyArea = oCombatEnemy;
        } else {
            caster = oCombatEnemy;
            itselfArea = oCombatEnemy;
            enemyArea = oCombatPlayer;
        }

        // Only rune IDs strictly between 100 and 300 deal damage, and every other ID has no
        // effect. For example, ID 150 with Power 12 removes 12 HP from the opposing monster, while
        // ID 100 or 300 does nothing.
        if((int)r.ID > 100 && (int)r.ID < 300) {
            damageTarget(enemyArea, r.Power);
        }
    }

    private void damageTarget(model_pvp_monster target, float damage) {
        target.Hp -= damage;
        // Clamps HP at zero, so Hp 5 hit for 8 becomes -3 and then 0. The HP bars refresh after
        // every rune hit, not once per trigger.
        if(target.Hp < 0) {
            target.Hp = 0;
        }
        gameCTL.updateHPBar();
    }
}

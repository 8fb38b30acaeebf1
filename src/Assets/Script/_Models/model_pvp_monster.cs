/*
 * Describes PvP opponents. getMonsterByID creates a new instance and, for the IDs it handles,
 * fills the stats from one '@'-separated text row through setMonsterByString. It then assigns
 * three skills built by model_skill.composeSkill for CLASS_MONSTER.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class model_pvp_monster
{	
	public enum MON_ID {
		MON_000_PLAYER = 0,
		MON_000_WEAK_RAT,
		MON_001_BRAIN_LEECH,
		MON_002_KOBOLD,
		MON_003_CARNIVOROUS_SNAIL,
		MON_004_SKELETON_SOLIDER,
		MON_005_MANEATING_PLANT,
		MON_006_GOBLIN_CAPTAIN,
		MON_007_GHOUL,
		MON_008_FLESH_GOLEM,
		MON_009_DEMON_EYE,
		MON_010_GOBLIN_MARAUDER,
	}

	public MON_ID mID;
	public string KeyName;
	/// <summary>
	/// Current HP; set equal to MaxHp when the stats are loaded.
	/// </summary>
	public float Hp;
	public float MaxHp;
	public float Speed;
	public float Exp;
	public float Gold;
	public float Shard;

	public model_skill Skill_Main;
	public model_skill Skill_Sub01;
	public model_skill Skill_Sub02;

	public static model_pvp_monster getMonsterByID(MON_ID monID)
	{
		model_pvp_monster m = new model_pvp_monster();
		switch(monID) {
			case MON_ID.MON_000_WEAK_RAT:
				m.setMonsterByString(monID, "M001@100@1.2@30@20@5@");
				m.Skill_Main = model_skill.composeSkill(model_rune.RuneID.RUNE_ATK_DASH, GS.CHAR_CLASS.CLASS_MONSTER);
				m.Skill_Sub01 = model_skill.composeSkill(model_rune.RuneID.RUNE_ATK_DASH, GS.CHAR_CLASS.CLASS_MONSTER);
				m.Skill_Sub02 = model_skill.composeSkill(model_rune.RuneID.RUNE_ATK_DASH, GS.CHAR_CLASS.CLASS_MONSTER);
				break;
			case MON_ID.MON_001_BRAIN_LEECH:
				m.setMonsterByString(monID, "MON_001_BRAIN_LEECH@100@1.2@30@20@5@");
				m.Skill_Main = model_skill.composeSkill(model_rune.RuneID.RUNE_ATK_DASH, GS.CHAR_CLASS.CLASS_MONSTER);
				m.Skill_Sub01 = model_skill.composeSkill(model_rune.RuneID.RUNE_BUFF_DRAIN_LIFE, GS.CHAR_CLASS.CLASS_MONSTER);
				m.Skill_Sub02 = model_skill.composeSkill(model_rune.RuneID.RUNE_BUFF_HIDE, GS.CHAR_CLASS.CLASS_MONSTER);
				break;
		}
		return m;
	}

	void setMonsterByString(MON_ID monID, string excelString) {
		string[] aryData = excelString.Split('@');
		int idx = 0;
		mID = monID;
		KeyName = aryData[idx];
		idx++;
		MaxHp = float.Parse(aryData[idx], CultureInfo.InvariantCulture);
		Hp = MaxHp;
		idx++;
		Speed = float.Parse(aryData[idx], CultureInfo.InvariantCulture);
		idx++;
		Exp = float.Parse(aryData[idx], CultureInfo.InvariantCulture);
		idx++;
		Gold = float.Parse(aryData[idx], CultureInfo.InvariantCulture);
		idx++;
		Shard = float.Parse(aryData[idx], CultureInfo.InvariantCulture);
		idx++;
	}

}

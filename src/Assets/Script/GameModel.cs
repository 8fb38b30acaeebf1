/*
 * Builds rune data from packed '@'-separated strings keyed by rune ID, fills in localized name and
 * description text, and adds per-class chi and cooldown bonuses. model_skill.composeSkill calls
 * model_rune.getRuneByID and folds those bonuses into the skill's totals, with its running timers
 * set to zero. availableRunes lists the IDs that getRuneByID has data for.
 */
using UnityEngine;

public class model_rune {
	private static float ADDITIONAL_CHI_FIGHTER = 20.0f;
	private static float ADDITIONAL_COOLDOWN_FIGHTER = 2.0f;
	private static float ADDITIONAL_CHI_SHAMAN = 10.0f;
	private static float ADDITIONAL_COOLDOWN_SHAMAN = 1.0f;
	/// <summary>
	/// These two are never assigned, so they hold the float default 0 and a wizard gets no bonus,
	/// the same as the default case.
	/// </summary>
	private static float ADDITIONAL_CHI_WIZARD;
	private static float ADDITIONAL_COOLDOWN_WIZARD;
	public RuneID	ID;
	public string	Keyname;
	public float	Chi;
	public float	AdditionalChi;
	public float	Cooldown;
	public float	AdditionalCooldown;
	public float	Power;
	public float	Probability;
	public float	TimeInterval;
	public float	Time;
	public float	Heal;
	public string	LocalizationName;
	public string	LocalizationDescription;

	public model_rune () {
	}

	public enum RuneID {
		RUNE_NONE = 0,

		RUNE_ATK_START = 100,
		RUNE_ATK_DASH = 101,
		RUNE_ATK_KNIFE = 102,

		RUNE_RECOVERY_START = 300,

		RUNE_BUFF_START = 500,
		RUNE_BUFF_DRAIN_LIFE = 501,
		RUNE_BUFF_HIDE = 502,
		RUNE_BUFF_SHIELD = 503,
		RUNE_BUFF_DEFEND = 504,

		RUNE_DEBUFF_START = 700,

		RUNE_UNIQUE_START = 900,
	};

	/// <summary>
	/// Only the six IDs in availableRunes have a case. Any other ID leaves Keyname null, so the
	/// lookup keys become "R_" and "R__D", and every number stays 0.
	/// </summary>
	public static model_rune getRuneByID(RuneID rID, GS.CHAR_CLASS eClass) {
		model_rune rune = new model_rune ();

		switch (rID) {
		/* 1. Attack */
		case RuneID.RUNE_ATK_DASH:
			rune.setRuneByString (rID, "Dash@15@7@50@-@-@-@-");
			break;
		case RuneID.RUNE_ATK_KNIFE:
			rune.setRuneByString (rID, "Knife@25@8@100@-@-@-@-");
			break;
			
		/* 3. Recovery */
			
		/* 5. Buff */
		case RuneID.RUNE_BUFF_DRAIN_LIFE:
			rune.setRuneByString (rID, "DrainLife@35@15@30@-@3@15@30");
			break;
		case RuneID.RUNE_BUFF_HIDE:
			rune.setRuneByString (rID, "Hide@40@20@-@-@-@8@-");
			break;
		case RuneID.RUNE_BUFF_SHIELD:
			rune.setRuneByString (rID, "Shield@60@25@-@50@-@10@-");
			break;
		case RuneID.RUNE_BUFF_DEFEND:
			rune.setRuneByString (rID, "Defend@50@20@-@-@-@8@-");
			break;
			
		/* 7. Debuff */
		/* 9. Unique */
			
		}

		string nameCode = "R_" + rune.Keyname;
		string descCode = "R_" + rune.Keyname + "_D";

		rune.LocalizationName = I2.Loc.ScriptLocalization.Get(nameCode);
		rune.LocalizationDescription = I2.Loc.ScriptLocalization.Get(descCode);


		// This must run after the description text is fetched, since runeDescription reads
		// rune.LocalizationDescription and puts the rune's values into it.
		rune.LocalizationDescription = runeDescription(rune, eClass);

		/* 추가 차지량, 추가 쿨다운시간 적용 */
		switch(eClass) {
		case GS.CHAR_CLASS.CLASS_FIGHTER:
			rune.AdditionalChi = ADDITIONAL_CHI_FIGHTER;
			rune.AdditionalCooldown = ADDITIONAL_COOLDOWN_FIGHTER;
			break;
		case GS.CHAR_CLASS.CLASS_SHAMAN:
			rune.AdditionalChi = ADDITIONAL_CHI_SHAMAN;
			rune.AdditionalCooldown = ADDITIONAL_COOLDOWN_SHAMAN;
			break;
		case GS.CHAR_CLASS.CLASS_WIZARD:
			rune.AdditionalChi = ADDITIONAL_CHI_WIZARD;
			rune.AdditionalCooldown = ADDITIONAL_COOLDOWN_WIZARD;
			break;
		default:
			rune.AdditionalChi = 0.0f;
			rune.AdditionalCooldown = 0.0f;
			break;
		}

		return rune;
	}

	/// <summary>
	/// Fields are read in a fixed order: Keyname, Chi, Cooldown, Power, Probability, TimeInterval,
	/// Time, Heal. Each '-' is first turned into '0' so it parses as zero. For example,
	/// "Dash@15@7@50@-@-@-@-" gives Chi 15, Cooldown 7, Power 50 and zero for the rest. A string
	/// with fewer than eight fields throws IndexOutOfRangeException.
	/// </summary>
	void setRuneByString(RuneID rID, string excelString) {
		string noString = excelString.Replace ('-', '0');
		string[] skillDatas = noString.Split ('@');
		int idx = 0;

		ID = rID;
		Keyname = skillDatas [idx];	idx++;
		Chi = float.Parse (skillDatas [idx]);	idx++;
		Cooldown = float.Parse (skillDatas [idx]);	idx++;
		Power = float.Parse (skillDatas [idx]);	idx++;
		Probability = float.Parse (skillDatas [idx]);	idx++;
		TimeInterval = float.Parse (skillDatas [idx]);	idx++;
		Time = float.Parse (skillDatas [idx]);	idx++;
		Heal = float.Parse (skillDatas [idx]);	idx++;
	}

	/// <summary>
	/// Replaces the &lt;power&gt;, &lt;time&gt;, &lt;probability&gt; and &lt;timeInterval&gt;
	/// placeholders with the rune's values as text. Chi, Cooldown and Heal have no placeholder.
	/// </summary>
	public static string runeDescription(model_rune rune, GS.CHAR_CLASS eClass) {
		string desc = rune.LocalizationDescription;

		desc = desc.Replace ("<power>", rune.Power.ToString ());
		desc = desc.Replace ("<time>", rune.Time.ToString ());
		desc = desc.Replace ("<probability>", rune.Probability.ToString ());
		desc = desc.Replace ("<timeInterval>", rune.TimeInterval.ToString ());

		return desc;
	}

	/// <summary>
	/// Builds a new array on each call, so a caller may change its copy without affecting later
	/// calls.
	/// </summary>
	public static RuneID[] availableRunes() {
		RuneID[] runeList = new RuneID[] {
			/* 1. Attack */
			RuneID.RUNE_ATK_DASH,
			RuneID.RUNE_ATK_KNIFE,

			/* 3. Recovery */

			/* 5. Buff */
			RuneID.RUNE_BUFF_DRAIN_LIFE,
			RuneID.RUNE_BUFF_HIDE,
			RuneID.RUNE_BUFF_SHIELD,
			RuneID.RUNE_BUFF_DEFEND,

			/* 7. Debuff */

			/* 9. Unique */
		};

		return runeList;
	}
}

public class model_skill {
	public model_rune	rune;
	public float Chi;
	public float Cooldown;
	public float CooldownCurrent;
	public float DurationCurrent;

	public model_skill() {
	}

	// runeID에 대한 스킬을 출력
	public static model_skill composeSkill(model_rune.RuneID runeID, GS.CHAR_CLASS eClass) {
		model_skill skill = new model_skill ();
		model_rune rune = model_rune.getRuneByID (runeID, eClass);

		skill.rune = rune;

		skill.Cooldown = rune.Cooldown + rune.AdditionalCooldown;
		skill.Chi = rune.Chi + rune.AdditionalChi;
		// Both running timers start at zero for a newly composed skill.
		skill.CooldownCurrent = 0.0f;
		skill.DurationCurrent = 0.0f;

		return skill;
	}
}

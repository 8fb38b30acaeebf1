/*
 * Builds monster definitions on demand from an ID. getMonsterByID fills the localized name and
 * description from keys derived from the enum name. It then sets hit points and score by tier: IDs
 * 0 to 8 get 1 HP and 10 points, 100 to 108 get 3 HP and 40, and 200 to 208 get 5 HP and 80. Each
 * call returns a new instance, so changing one monster's hp leaves the others unchanged.
 */
using UnityEngine;
using I2.Loc;


public class model_monster
{
	/// <summary>
	/// Values are grouped in hundreds, one block per tier. The member name itself is the
	/// localization key prefix, so renaming a member needs matching localization entries.
	/// </summary>
	public enum mID {
		SLIME_NORMAL = 0,
		SLIME_SHELL = 1,
		SLIME_SWAMP = 2,
		SLIME_THORNS = 3,
		SLIME_CHLORELLA = 4,
		SLIME_MUDDY = 5,
		SLIME_ASH = 6,
		SLIME_INVISIBLE = 7,
		OTHMON_FAMILIARS = 8,
		
		SLIME_ACID = 100,
		SLIME_METAL = 101,
		SLIME_FILTH = 102,
		SLIME_BLOOD = 103,
		SLIME_POISON = 104,
		SLIME_FLOATING = 105,
		SLIME_CHAOS = 106,
		SLIME_LAVA = 107,
		OTHMON_EVIL_FAMILIARS = 108,
		
		SLIME_SKELETON = 200,
		SLIME_TENTACLE = 201,
		SLIME_SCRAP = 202,
		SLIME_GAZER = 203,
		SLIME_MIASMA = 204,
		SLIME_HALLUCINATION = 205,
		SLIME_GLUTTONY = 206,
		OTHMON_EXPLOSION_FAMILIARS = 207,
		OTHMON_SIN_FETUS = 208
	}
	
	public mID ID = mID.SLIME_NORMAL;
	public int hp;
	public int score = 0;
	public string monName;
	public string monDescription;
	
	
	/// <summary>
	/// For SLIME_ACID the keys are SLIME_ACID_N and SLIME_ACID_D. Any ID not listed falls to the
	/// default of 1 HP and 10 points.
	/// </summary>
	public static model_monster getMonsterByID(mID m) {
		model_monster mon = new model_monster ();
		mon.ID = m;
		mon.monName = ScriptLocalization.Get(m.ToString() + "_N");
		mon.monDescription = ScriptLocalization.Get(m.ToString() + "_D");
		switch (m) {
			case mID.SLIME_NORMAL:
				mon.hp = 1;
				mon.score = 10;
				break;
			case mID.SLIME_ACID:
				mon.hp = 3;
				mon.score = 40;
				break;
			case mID.SLIME_SKELETON:
				mon.hp = 5;
				mon.score = 80;
				break;
			case mID.SLIME_SHELL:
				mon.hp = 1;
				mon.score = 10;
				break;
			case mID.SLIME_SWAMP:
				mon.hp = 1;
				mon.score = 10;
				break;
			case mID.SLIME_THORNS:
			case mID.SLIME_CHLORELLA:
			case mID.SLIME_MUDDY:
			case mID.SLIME_ASH:
			case mID.SLIME_INVISIBLE:
			case mID.OTHMON_FAMILIARS:
				mon.hp = 1;
				mon.score = 10;
				break;
			case mID.SLIME_METAL:
				mon.hp = 3;
				mon.score = 40;
				break;
			case mID.SLIME_FILTH:
				mon.hp = 3;
				mon.score = 40;
				break;
			case mID.SLIME_BLOOD:
			case mID.SLIME_POISON:
			case mID.SLIME_FLOATING:
			case mID.SLIME_CHAOS:
			case mID.SLIME_LAVA:
			case mID.OTHMON_EVIL_FAMILIARS:
				mon.hp = 3;
				mon.score = 40;
				break;
			case mID.SLIME_TENTACLE:
				mon.hp = 5;
				mon.score = 80;
				break;
			case mID.SLIME_SCRAP:
				mon.hp = 5;
				mon.score = 80;
				break;
			case mID.SLIME_GAZER:
			case mID.SLIME_MIASMA:
			case mID.SLIME_HALLUCINATION:
			case mID.SLIME_GLUTTONY:
			case mID.OTHMON_EXPLOSION_FAMILIARS:
			case mID.OTHMON_SIN_FETUS:
				mon.hp = 5;
				mon.score = 80;
				break;
			default:
				mon.hp = 1;
				mon.score = 10;
				break;
		}
		
		return mon;
	}
}

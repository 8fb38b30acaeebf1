/*
 * Wraps PlayerPrefs as the game's save store: ints, bools kept as 0 or 1 ints, int lists and
 * Vector3 values kept as comma-separated text, each under a key constant declared here. Int reads,
 * and list reads of absent keys, fall back to intDefaults and listDefaults, which the static
 * constructor completes from the first three available runes. Helpers on top build per-class keys,
 * grant collection items into owned and new lists, total the collections and map classes to
 * leaderboard ids.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using LID = GameCenter.LeaderboardID;

public class GS
{
	public enum CHAR_CLASS { CLASS_FIGHTER, CLASS_SHAMAN, CLASS_WIZARD, CLASS_MONSTER }
	public enum GAME_MODE { MODE_HUNDRED, MODE_CHALLENGE }
	public enum SIGIL_POSITION { SIGIL_POSITION_LEFT, SIGIL_POSITION_MIDDLE, SIGIL_POSITION_RIGHT, SIGIL_POSITION_CUSTOM }
	/// <summary>
	/// Colors start at 1, so color times 100 plus a set number makes a sigil id: red set 0 is 100
	/// and blue set 0 is 600.
	/// </summary>
	public enum SIGIL_COLOR { SIGIL_COLOR_RED = 1, SIGIL_COLOR_GREEN, SIGIL_COLOR_PURPLE, SIGIL_COLOR_WHITE, SIGIL_COLOR_YELLOW, SIGIL_COLOR_BLUE }

	public static bool TEST_FLAG_ADMOB_DEBUG = false;
	public static bool TEST_FLAG_CHEST_LOOT = false;
	public static bool TEST_FLAG_DISABLE_LEADERBOARD = false;
	public static string appId = "ca-app-pub-3940256099942544~3347511713";

	/// <summary>
	/// Each key constant's value equals its own name.
	/// </summary>
	public const string DB_BOOL_AD_REMOVED = "DB_BOOL_AD_REMOVED", DB_BOOL_GIVE_FIRST_MON_SKIN = "DB_BOOL_GIVE_FIRST_MON_SKIN",
		DB_BOOL_GUIDE_FIRST_COMBAT = "DB_BOOL_GUIDE_FIRST_COMBAT", DB_BOOL_GUIDE_FIRST_HINT = "DB_BOOL_GUIDE_FIRST_HINT",
		DB_BOOL_NEW_BACKGROUND_IS_UNLOCK = "DB_BOOL_NEW_BACKGROUND_IS_UNLOCK", DB_BOOL_OUTSIDER_GATE_OPEN = "DB_BOOL_OUTSIDER_GATE_OPEN",
		DB_BOOL_SECOND_CLASS_TALK = "DB_BOOL_SECOND_CLASS_TALK", DB_BOOL_SET_LANGUAGE = "DB_BOOL_SET_LANGUAGE",
		DB_BOOL_TEST_FLAG_ALWAYS_ADDITION_MONSTER_IN_COMBAT = "DB_BOOL_TEST_FLAG_ALWAYS_ADDITION_MONSTER_IN_COMBAT",
		DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME = "DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME",
		DB_BOOL_TEST_FLAG_BONUS_LOOTBOX = "DB_BOOL_TEST_FLAG_BONUS_LOOTBOX", DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN = "DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN",
		DB_BOOL_TEST_FLAG_COMBO_TEST = "DB_BOOL_TEST_FLAG_COMBO_TEST", DB_BOOL_TEST_FLAG_HAS_ALL_ADJ_BADGET = "DB_BOOL_TEST_FLAG_HAS_ALL_ADJ_BADGET",
		DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERBOOK = "DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERBOOK",
		DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERSKIN = "DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERSKIN",
		DB_BOOL_TEST_FLAG_HAS_ALL_STORY = "DB_BOOL_TEST_FLAG_HAS_ALL_STORY",
		DB_BOOL_TEST_FLAG_HAS_ALL_TITLE_BADGET = "DB_BOOL_TEST_FLAG_HAS_ALL_TITLE_BADGET",
		DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR = "DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR", DB_BOOL_TEST_FLAG_RANK_UP_TEST = "DB_BOOL_TEST_FLAG_RANK_UP_TEST",
		DB_BOOL_TEST_FLAG_SHORT_GAME_TIME = "DB_BOOL_TEST_FLAG_SHORT_GAME_TIME", DB_BOOL_THIRD_CLASS_TALK = "DB_BOOL_THIRD_CLASS_TALK";
	public const string DB_INTARY_OWNED_BADGET_ADJ = "DB_INTARY_OWNED_BADGET_ADJ", DB_INTARY_OWNED_BADGET_TITLE = "DB_INTARY_OWNED_BADGET_TITLE",
		DB_INTARY_OWNED_MONSTERBOOK_IMAGE = "DB_INTARY_OWNED_MONSTERBOOK_IMAGE", DB_INTARY_OWNED_MONSTERBOOK_STORY = "DB_INTARY_OWNED_MONSTERBOOK_STORY",
		DB_INTARY_OWNED_MONSTER_SKIN = "DB_INTARY_OWNED_MONSTER_SKIN", DB_INTARY_OWNED_NEW_MONSTERBOOK = "DB_INTARY_OWNED_NEW_MONSTERBOOK",
		DB_INTARY_OWNED_NEW_WORLDSTORY = "DB_INTARY_OWNED_NEW_WORLDSTORY", DB_INTARY_OWNED_RUNES = "DB_INTARY_OWNED_RUNES",
		DB_INTARY_OWNED_SIGIL_BUTTON = "DB_INTARY_OWNED_SIGIL_BUTTON", DB_INTARY_OWNED_WORLDSTORY = "DB_INTARY_OWNED_WORLDSTORY";
	public const string DB_INT_ADDITIONAL_MON_TIER01_1 = "DB_INT_ADDITIONAL_MON_TIER01_1",
		DB_INT_ADDITIONAL_MON_TIER01_2 = "DB_INT_ADDITIONAL_MON_TIER01_2", DB_INT_ADDITIONAL_MON_TIER02_1 = "DB_INT_ADDITIONAL_MON_TIER02_1",
		DB_INT_ADDITIONAL_MON_TIER02_2 = "DB_INT_ADDITIONAL_MON_TIER02_2", DB_INT_ADDITIONAL_MON_TIER03_1 = "DB_INT_ADDITIONAL_MON_TIER03_1",
		DB_INT_ADDITIONAL_MON_TIER03_2 = "DB_INT_ADDITIONAL_MON_TIER03_2", DB_INT_ADS_COUNT = "DB_INT_ADS_COUNT",
		DB_INT_BACKGROUND_SETTING = "DB_INT_BACKGROUND_SETTING", DB_INT_CHALLENGE_EXP_FIGHT = "DB_INT_CHALLENGE_EXP_FIGHT",
		DB_INT_CHALLENGE_EXP_SHAMAN = "DB_INT_CHALLENGE_EXP_SHAMAN", DB_INT_CHALLENGE_EXP_WIZARD = "DB_INT_CHALLENGE_EXP_WIZARD",
		DB_INT_CHALLENGE_LV_FIGHT = "DB_INT_CHALLENGE_LV_FIGHT", DB_INT_CHALLENGE_LV_SHAMAN = "DB_INT_CHALLENGE_LV_SHAMAN",
		DB_INT_CHALLENGE_LV_WIZARD = "DB_INT_CHALLENGE_LV_WIZARD", DB_INT_CHAR_DISPLAY_CLASS = "DB_INT_CHAR_DISPLAY_CLASS",
		DB_INT_CHAR_DISPLAY_MODE = "DB_INT_CHAR_DISPLAY_MODE", DB_INT_CHEST_LOOT_CONTROL = "DB_INT_CHEST_LOOT_CONTROL", DB_INT_CLASS_01 = "DB_INT_CLASS_01",
		DB_INT_CLASS_02 = "DB_INT_CLASS_02", DB_INT_CLASS_03 = "DB_INT_CLASS_03", DB_INT_CLASS_FIGHTER_SKILL_WEIGHT = "DB_INT_CLASS_FIGHTER_SKILL_WEIGHT",
		DB_INT_CLASS_SHAMEN_SKILL_WEIGHT = "DB_INT_CLASS_SHAMEN_SKILL_WEIGHT", DB_INT_CLASS_TOTAL_NUMBER = "DB_INT_CLASS_TOTAL_NUMBER",
		DB_INT_FIGHTER_SKILL01 = "DB_INT_FIGHTER_SKILL01", DB_INT_FIGHTER_SKILL02 = "DB_INT_FIGHTER_SKILL02",
		DB_INT_FIGHTER_SKILL03 = "DB_INT_FIGHTER_SKILL03", DB_INT_HUNDRED_EXP_FIGHT = "DB_INT_HUNDRED_EXP_FIGHT",
		DB_INT_HUNDRED_EXP_SHAMAN = "DB_INT_HUNDRED_EXP_SHAMAN", DB_INT_HUNDRED_EXP_WIZARD = "DB_INT_HUNDRED_EXP_WIZARD",
		DB_INT_HUNDRED_LV_FIGHT = "DB_INT_HUNDRED_LV_FIGHT", DB_INT_HUNDRED_LV_SHAMAN = "DB_INT_HUNDRED_LV_SHAMAN",
		DB_INT_HUNDRED_LV_WIZARD = "DB_INT_HUNDRED_LV_WIZARD", DB_INT_RECEIVE_OUTDISER_MSG = "DB_INT_RECEIVE_OUTDISER_MSG",
		DB_INT_SHAMAN_SKILL01 = "DB_INT_SHAMAN_SKILL01", DB_INT_SHAMAN_SKILL02 = "DB_INT_SHAMAN_SKILL02", DB_INT_SHAMAN_SKILL03 = "DB_INT_SHAMAN_SKILL03",
		DB_INT_SIGIL_POSITION_FIGHTER = "DB_INT_SIGIL_POSITION_FIGHTER", DB_INT_SIGIL_POSITION_SHAMAN = "DB_INT_SIGIL_POSITION_SHAMAN",
		DB_INT_SIGIL_POSITION_WIZARD = "DB_INT_SIGIL_POSITION_WIZARD", DB_INT_SIGIL_SKIN_BLUE = "DB_INT_SIGIL_SKIN_BLUE",
		DB_INT_SIGIL_SKIN_GREEN = "DB_INT_SIGIL_SKIN_GREEN", DB_INT_SIGIL_SKIN_PURPLE = "DB_INT_SIGIL_SKIN_PURPLE",
		DB_INT_SIGIL_SKIN_RED = "DB_INT_SIGIL_SKIN_RED", DB_INT_SIGIL_SKIN_WHITE = "DB_INT_SIGIL_SKIN_WHITE",
		DB_INT_SIGIL_SKIN_YELLOW = "DB_INT_SIGIL_SKIN_YELLOW", DB_INT_TITLE_PREFIX = "DB_INT_TITLE_PREFIX", DB_INT_TITLE_SUFFIX = "DB_INT_TITLE_SUFFIX",
		DB_INT_WIZARD_SKILL01 = "DB_INT_WIZARD_SKILL01", DB_INT_WIZARD_SKILL02 = "DB_INT_WIZARD_SKILL02", DB_INT_WIZARD_SKILL03 = "DB_INT_WIZARD_SKILL03";
	public const string DB_STRING_PLAYER_CREDIT_NAME = "DB_STRING_PLAYER_CREDIT_NAME";
	public const string DB_V3_FIGHTER_RED_POS = "DB_V3_FIGHTER_RED_POS", DB_V3_FIGHTER_WHITE_POS = "DB_V3_FIGHTER_WHITE_POS",
		DB_V3_SHAMAN_GREEN_POS = "DB_V3_SHAMAN_GREEN_POS", DB_V3_SHAMAN_PURPLE_POS = "DB_V3_SHAMAN_PURPLE_POS",
		DB_V3_SHAMAN_WHITE_POS = "DB_V3_SHAMAN_WHITE_POS", DB_V3_WIZARD_BLUE_POS = "DB_V3_WIZARD_BLUE_POS",
		DB_V3_WIZARD_GREEN_POS = "DB_V3_WIZARD_GREEN_POS", DB_V3_WIZARD_RED_POS = "DB_V3_WIZARD_RED_POS",
		DB_V3_WIZARD_YELLOW_POS = "DB_V3_WIZARD_YELLOW_POS";
	public const string GV_BOOL_WIZARD_CHI_COMBO_SW = "GV_BOOL_WIZARD_CHI_COMBO_SW", GV_BOOL_WIZARD_SKILL_GIVE_CHI = "GV_BOOL_WIZARD_SKILL_GIVE_CHI",
		GV_INT_SKILL_DURATION_FIGHT = "GV_INT_SKILL_DURATION_FIGHT", GV_INT_SKILL_DURATION_SHAMAN = "GV_INT_SKILL_DURATION_SHAMAN",
		GV_INT_SKILL_NEED_CHI_FIGHT = "GV_INT_SKILL_NEED_CHI_FIGHT", GV_INT_SKILL_NEED_CHI_SHAMAN = "GV_INT_SKILL_NEED_CHI_SHAMAN",
		GV_INT_SKILL_NEED_CHI_WIZARD = "GV_INT_SKILL_NEED_CHI_WIZARD", GV_INT_SKILL_USE_DEFINE_SCORE_WIZARD = "GV_INT_SKILL_USE_DEFINE_SCORE_WIZARD",
		GV_INT_WIZARD_CHI_COMBO = "GV_INT_WIZARD_CHI_COMBO", GV_INT_WIZARD_CHI_UNIT = "GV_INT_WIZARD_CHI_UNIT",
		GV_INT_WIZARD_MIN_CHI = "GV_INT_WIZARD_MIN_CHI";
	// the option panel's sound and music switches (ui_btn_on_off.db_string); on in a fresh save
	public const string DB_BOOL_SOUND_ON = "DB_BOOL_SOUND_ON", DB_BOOL_MUSIC_ON = "DB_BOOL_MUSIC_ON";
	/// <summary>
	/// The gold key is private, so gold is read and changed only through getGold and addGold.
	/// </summary>
	const string DB_INT_GOLD = "DB_INT_GOLD";

	/// <summary>
	/// Ints read back when the key was never saved; the three class slots and the display class
	/// default to 999, and sound and music to 1, so both are on.
	/// </summary>
	static readonly Dictionary<string, int> intDefaults = new Dictionary<string, int> {
		{DB_INT_CLASS_01, 999}, {DB_INT_CLASS_02, 999}, {DB_INT_CLASS_03, 999}, {DB_INT_CHAR_DISPLAY_CLASS, 999},
		{GV_INT_SKILL_NEED_CHI_FIGHT, 18}, {GV_INT_SKILL_NEED_CHI_SHAMAN, 18}, {GV_INT_SKILL_NEED_CHI_WIZARD, 18},
		{GV_INT_SKILL_DURATION_FIGHT, 6}, {GV_INT_SKILL_DURATION_SHAMAN, 5},
		{GV_INT_WIZARD_CHI_COMBO, -2}, {GV_INT_WIZARD_CHI_UNIT, -1}, {GV_INT_WIZARD_MIN_CHI, 2},
		{DB_BOOL_SOUND_ON, 1}, {DB_BOOL_MUSIC_ON, 1},
	};
	/// <summary>
	/// By default all six colors own set 0, ids 100 to 600.
	/// </summary>
	static readonly Dictionary<string, string> listDefaults = new Dictionary<string, string> {
		{DB_INTARY_OWNED_SIGIL_BUTTON, "100,200,300,400,500,600"},
	};

	/// <summary>
	/// runes[i] becomes the default skill0(i+1) of every class and one of the three default owned
	/// runes, so DB_INT_SHAMAN_SKILL02 defaults to runes[1]; availableRunes must return at least
	/// three.
	/// </summary>
	static GS() {
		model_rune.RuneID[] runes = model_rune.availableRunes();
		List<int> owned = new List<int>();
		for (int i = 0; i < 3; i++) {
			owned.Add((int)runes[i]);
			foreach (string c in new string[] {"FIGHTER", "SHAMAN", "WIZARD"}) {
				intDefaults["DB_INT_" + c + "_SKILL0" + (i + 1)] = (int)runes[i];
			}
		}
		listDefaults[DB_INTARY_OWNED_RUNES] = string.Join(",", owned);
	}

	public static int getInt(string key) {
		int v;
		// PlayerPrefs returns the fallback only for an absent key; a key not in intDefaults falls
		// back to 0.
		return PlayerPrefs.GetInt(key, intDefaults.TryGetValue(key, out v) ? v : 0);
	}

	public static void saveInt(int value, string key) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void addInt(int delta, string key) {
		saveInt(getInt(key) + delta, key);
	}

	public static bool getBool(string key) {
		// Only a stored 1 reads as true; 2 or -1 read as false.
		return getInt(key) == 1;
	}

	public static void saveBool(bool value, string key) {
		saveInt(value ? 1 : 0, key);
	}

	public static string getString(string key) {
		return PlayerPrefs.GetString(key, "");
	}

	public static void saveString(string value, string key) {
		PlayerPrefs.SetString(key, value);
	}

	public static List<int> getIntList(string key) {
		string v;
		// The default list is used only when the key was never saved; a saved empty string stays
		// empty rather than reverting to the default.
		string s = PlayerPrefs.HasKey(key) || !listDefaults.TryGetValue(key, out v) ? getString(key) : v;
		List<int> list = new List<int>();
		// Empty entries are dropped, so "" gives an empty list; a non-numeric entry makes
		// int.Parse throw.
		foreach (string n in s.Split(',', System.StringSplitOptions.RemoveEmptyEntries)) {
			list.Add(int.Parse(n));
		}
		return list;
	}

	public static void saveIntList(List<int> value, string key) {
		saveString(string.Join(",", value), key);
	}

	public static void addIntToIntList(int value, string key) {
		List<int> list = getIntList(key);
		// An id already present is neither added again nor saved.
		if (!list.Contains(value)) {
			list.Add(value);
			saveIntList(list, key);
		}
	}

	static string classKey(string key, CHAR_CLASS c) {
		// Appends the class number: DB_INT_HIGH_SCORE with CLASS_WIZARD gives DB_INT_HIGH_SCORE_2.
		return key + "_" + (int)c;
	}

	public static int getClassInt(CHAR_CLASS c, string key) {
		return getInt(classKey(key, c));
	}

	public static void saveClassInt(CHAR_CLASS c, int value, string key) {
		saveInt(value, classKey(key, c));
	}

	public static bool checkDBExist(string key) {
		return PlayerPrefs.HasKey(key);
	}

	public static T getDBItem<T>(string key) {
		// Only Vector3 is supported, and T must be Vector3 for the cast; an absent key gives ""
		// and the first parse throws, so callers check checkDBExist first.
		string[] v = getString(key).Split(',');
		return (T)(object)new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture),
			float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture));
	}

	public static void saveDBItem(Vector3 value, string key) {
		// Invariant culture writes a decimal point, never a decimal comma that would clash with
		// the separator.
		saveString(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", value.x, value.y, value.z), key);
	}

	public static int getGold() {
		return getInt(DB_INT_GOLD);
	}

	public static void addGold(int amount) {
		addInt(amount, DB_INT_GOLD);
		// The in-memory gold total is refreshed from the saved value after each change.
		model_GV.G_CurrentGold = getGold();
	}

	public static void ResetData() {
		// Every key goes, so later reads fall back to the defaults again.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static bool hasSigil(SIGIL_COLOR color, int setNumber) {
		return getIntList(DB_INTARY_OWNED_SIGIL_BUTTON).Contains((int)color * 100 + setNumber);
	}

	/// <summary>
	/// Adds the id to the owned list and the new list only on its first grant, so a repeat grant
	/// marks nothing new.
	/// </summary>
	static void give(int id, string ownKey, string newKey) {
		if (!getIntList(ownKey).Contains(id)) {
			addIntToIntList(id, ownKey);
			addIntToIntList(id, newKey);
		}
	}

	public static void giveWorldStory(WorldStory.WorldStoryID id) {
		give((int)id, DB_INTARY_OWNED_WORLDSTORY, DB_INTARY_OWNED_NEW_WORLDSTORY);
	}

	public static void giveMonsterbookStory(Monster.MonsterList id) {
		give((int)id, DB_INTARY_OWNED_MONSTERBOOK_STORY, DB_INTARY_OWNED_NEW_MONSTERBOOK);
	}

	public static void giveMonsterbookImage(Monster.MonsterList id) {
		give((int)id, DB_INTARY_OWNED_MONSTERBOOK_IMAGE, DB_INTARY_OWNED_NEW_MONSTERBOOK);
	}

	public static string getMonsterImage(Monster mon) {
		return "MonsterBook/" + mon.keyname;
	}

	/// <summary>
	/// Sums the sizes of seven owned lists; the six default sigils count even in a fresh save.
	/// </summary>
	public static int getTotalCollectionNumber() {
		int n = 0;
		foreach (string key in new string[] {DB_INTARY_OWNED_SIGIL_BUTTON, DB_INTARY_OWNED_BADGET_ADJ, DB_INTARY_OWNED_BADGET_TITLE,
			DB_INTARY_OWNED_MONSTER_SKIN, DB_INTARY_OWNED_MONSTERBOOK_STORY, DB_INTARY_OWNED_MONSTERBOOK_IMAGE, DB_INTARY_OWNED_WORLDSTORY}) {
			n += getIntList(key).Count;
		}
		return n;
	}

	public static string getHighScoreString(CHAR_CLASS c) {
		// Returns the per-class save key, not the score itself.
		return classKey("DB_INT_HIGH_SCORE", c);
	}

	public static string getHighComboString(CHAR_CLASS c) {
		return classKey("DB_INT_HIGH_COMBO", c);
	}

	public static string getHighKillString(CHAR_CLASS c) {
		return classKey("DB_INT_HIGH_KILL", c);
	}

	public static string getTotalKillString(CHAR_CLASS c) {
		return classKey("DB_INT_TOTAL_KILL", c);
	}

	public static string getChallengeWinRate(CHAR_CLASS c) {
		return classKey("DB_INT_CHALLENGE_WIN_RATE", c);
	}

	public static string getPvPWinRate(CHAR_CLASS c) {
		return classKey("DB_INT_PVP_WIN_RATE", c);
	}

	public static LID getHighScoreLeaderboardID(CHAR_CLASS c) {
		// Indexed by class value in the order fighter, shaman, wizard.
		return new LID[] {LID.LID_HIGHSCORE_FIGHTER, LID.LID_HIGHSCORE_SHAMAN, LID.LID_HIGHSCORE_WIZARD}[(int)c];
	}

	public static LID getHighComboLeaderboardID(CHAR_CLASS c) {
		return new LID[] {LID.LID_HIGHCOMBO_FIGHTER, LID.LID_HIGHCOMBO_SHAMAN, LID.LID_HIGHCOMBO_WIZARD}[(int)c];
	}

	public static LID getHighKillLeaderboardID(CHAR_CLASS c) {
		return new LID[] {LID.LID_HIGHKILL_FIGHTER, LID.LID_HIGHKILL_SHAMAN, LID.LID_HIGHKILL_WIZARD}[(int)c];
	}

	public static LID getTotalKillLeaderboardID(CHAR_CLASS c) {
		return new LID[] {LID.LID_TOTALKILL_FIGHTER, LID.LID_TOTALKILL_SHAMAN, LID.LID_TOTALKILL_WIZARD}[(int)c];
	}

	public static string getInterstitialUnitId() {
		return "ca-app-pub-3940256099942544/1033173712";
	}

	public static string getRewardUnitId() {
		return "ca-app-pub-3940256099942544/5224354917";
	}

	public static bool soundIsOn() {
		// Both switches read as on until the player turns them off.
		return getBool(DB_BOOL_SOUND_ON);
	}

	public static bool musicIsOn() {
		return getBool(DB_BOOL_MUSIC_ON);
	}
}

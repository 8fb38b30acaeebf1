/*
 * Holds the game's process-wide static state and helpers: score, kill and statistics counters,
 * scene names, a cached font and rune sprites, and utilities for randomness, UI and scene changes.
 * Per-class experience, level and skill slots are read and written through GS integer keys chosen
 * by game mode and character class. The add methods read the stored value and then write back the
 * sum. Scene changes either go straight through SceneManager or, through enterLoadingScreen, store
 * the target in G_LoadTargetScene and open the Loading scene. Rune sprite and sigil skin lookups
 * turn a rune ID or a colour number from 1 to 6 into sprite names, atlas paths and GS keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I2.Loc;

public class model_GV
{
	public static int UNLOCK_CLASS_RANK = 10;
	public static int UNLOCK_BACKGROUND_RANK = 30;
	public static bool bSpriteManagerIsSet = false;
	/// <summary>
	/// Returned by getAM; it stays null until some code assigns it.
	/// </summary>
	public static AM sCurrentAM = null;
	/// <summary>
	/// When set, loadAsyncScene hands scene loads to this object; when null, it falls back to a
	/// direct SceneManager load.
	/// </summary>
	public static obj_loading_screen loadingCTL = null;
	/// <summary>
	/// Cache for getLocalizeFont; null means the font is loaded again on the next call.
	/// </summary>
	public static Font localizeFont = null;
	/// <summary>
	/// Running value stepped by getRndtime and kept between calls as shared state.
	/// </summary>
	public static float F_RandomTime = 0f;
	public static bool bAdmobInitial = false;
	public static int G_TEST_GAMEPLAY	= 0;
	public static GS.CHAR_CLASS G_TrainGroundClass = GS.CHAR_CLASS.CLASS_FIGHTER;
	public static int G_TG_SkillTriger = 0;
	public static int G_currentGameScore;
	public static int G_currentGameHighCombo;
	public static int G_currentGameKill;
	public static int G_currentGameEXP;
	public static model_pvp_monster.MON_ID ePvpCombatMonID;

	/// <summary>
	/// Six monster IDs; all start as SLIME_NORMAL because enum value 0 is the array default.
	/// </summary>
	public static model_monster.mID[] slimeAdditionalIDArray = new model_monster.mID[6];

	public static int G_monLowKill;
	public static int G_monMedKill;
	public static int G_monHighKill;
	private static bool bIsLoadingScene = false;
	public static int G_CurrentGold = 0;
	
	/// <summary>
	/// Three sets of score, threshold, miss, skill-trigger and item counters, suffixed _01 to _03,
	/// all starting at zero.
	/// </summary>
	public static int G_statistic_score_01 = 0;
	public static int G_statistic_threshold_01 = 0;
	public static int G_statistic_miss_01 = 0;
	public static int G_statistic_skill_trigger_01 = 0;
	public static int G_statistic_item_01 = 0;
	public static int G_statistic_score_02 = 0;
	public static int G_statistic_threshold_02 = 0;
	public static int G_statistic_miss_02 = 0;
	public static int G_statistic_skill_trigger_02 = 0;
	public static int G_statistic_item_02 = 0;
	public static int G_statistic_score_03 = 0;
	public static int G_statistic_threshold_03 = 0;
	public static int G_statistic_miss_03 = 0;
	public static int G_statistic_skill_trigger_03 = 0;
	public static int G_statistic_item_03 = 0;

	/// <summary>
	/// These names go to SceneManager.LoadScene, so each must match the name of a scene included in
	/// the build.
	/// </summary>
	public static string Scene_Logo = "Logo";
	public static string Scene_Title = "Title";
	public static string Scene_PvE = "Combat_PvE";
	public static string Scene_PvP_Local = "Combat_PvP_Local";
	public static string Scene_PvP = "Combat_PvP";
	public static string Scene_PvPMenu = "PvP_Menu";
	public static string Scene_Loading = "Loading";
	public static string Scene_Guide = "GuideTalk";
	
	/// <summary>
	/// Set by enterLoadingScreen just before the Loading scene opens; a static survives the scene
	/// change, so the loading scene can read which scene comes next.
	/// </summary>
	public static string G_LoadTargetScene;

	public static bool gGCIsInit = false;
	public static bool gMimicAppear = false;
	
	public static bool bSoundIsOn = false;
	public static bool bMusicIsOn = false;

	public static AM getAM() {
		return sCurrentAM;
	}
	
	/// <summary>
	/// Loads the font once and caches it: Chinese (Simplified) gets one font file and every other
	/// language gets the other. The choice is made only on the first load, so call
	/// resetLocalizeFont after a language change or the old font keeps being returned.
	/// </summary>
	public static Font getLocalizeFont() {
		if ( localizeFont == null)
		{
			if (LocalizationManager.CurrentLanguage == "Chinese (Simplified)")
			{
				localizeFont = (Font) Resources.Load("Font/SourceHanSansTC-Regular");
			} else {
				localizeFont = (Font) Resources.Load("Font/GenJyuuGothicX-Bold");
			}
			Debug.Log("localizeFont name: " + localizeFont.fontNames[0]);
		}	
		return localizeFont;
	}
	
	public static void resetLocalizeFont() {
		localizeFont = null;
	}
	
	/// <summary>
	/// Maps the class to a localization key and returns the translated text; only fighter, shaman
	/// and wizard have keys, and any other class passes an empty key.
	/// </summary>
	public static string getClassName(GS.CHAR_CLASS c) {
		string keyName = string.Empty;
		switch(c) {
			case GS.CHAR_CLASS.CLASS_FIGHTER:
				keyName = "CLASS_FIHTER";
				break;
			case GS.CHAR_CLASS.CLASS_SHAMAN:
				keyName = "CLASS_SHAMAN";
				break;
			case GS.CHAR_CLASS.CLASS_WIZARD:
				keyName = "CLASS_WIZARD";
				break;	
		}
		return ScriptLocalization.Get(keyName);
	}
	
	/// <summary>
	/// Experience needed for the next level, computed from the level alone (mode and class do not
	/// affect it): 4000 plus 2000 per level below 10, or 3000 per level from 10 on, capped at
	/// 100000. For example, lv 5 gives 4000+10000 = 14000, lv 9 gives 22000, lv 10 jumps to 34000,
	/// lv 32 gives exactly 100000, and lv 33 would give 103000 but is capped.
	/// </summary>
	public static int getLevelUpExp(GS.GAME_MODE mode, int lv, GS.CHAR_CLASS c){
		int levelUpExp = 0;
		if (lv < 10) {
			levelUpExp = 4000 + 2000*lv;
		} else {
			levelUpExp = 4000 + 3000*lv;
		}
		if (levelUpExp > 100000) {
			levelUpExp = 100000;
		}
		return levelUpExp;
	}
	
	/// <summary>
	/// Each of the two modes (hundred, challenge) and three classes has its own stored key; any
	/// other mode or class returns 0.
	/// </summary>
	public static int getPlayerExp(GS.GAME_MODE mode, GS.CHAR_CLASS c) {
		int exp = 0;
		if (mode == GS.GAME_MODE.MODE_HUNDRED) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					exp  = GS.getInt(GS.DB_INT_HUNDRED_EXP_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					exp  = GS.getInt(GS.DB_INT_HUNDRED_EXP_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					exp  = GS.getInt(GS.DB_INT_HUNDRED_EXP_WIZARD);
					break;
			}
		} else if (mode == GS.GAME_MODE.MODE_CHALLENGE) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					exp  = GS.getInt(GS.DB_INT_CHALLENGE_EXP_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					exp  = GS.getInt(GS.DB_INT_CHALLENGE_EXP_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					exp  = GS.getInt(GS.DB_INT_CHALLENGE_EXP_WIZARD);
					break;
			}
		}
		return exp;
	}
	
	/// <summary>
	/// Writes to the same six keys that getPlayerExp reads; any other mode or class combination
	/// saves nothing.
	/// </summary>
	public static void setPlayerExp(GS.GAME_MODE mode, GS.CHAR_CLASS c, int exp) {
		if (mode == GS.GAME_MODE.MODE_HUNDRED) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					GS.saveInt(exp, GS.DB_INT_HUNDRED_EXP_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					GS.saveInt(exp, GS.DB_INT_HUNDRED_EXP_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					GS.saveInt(exp, GS.DB_INT_HUNDRED_EXP_WIZARD);
					break;
			}
		} else if (mode == GS.GAME_MODE.MODE_CHALLENGE) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					GS.saveInt(exp, GS.DB_INT_CHALLENGE_EXP_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					GS.saveInt(exp, GS.DB_INT_CHALLENGE_EXP_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					GS.saveInt(exp, GS.DB_INT_CHALLENGE_EXP_WIZARD);
					break;
			}
		}
	}
	
	/// <summary>
	/// Plain read, add and write: a stored 1500 plus 300 saves 1800. It does not touch the stored
	/// level.
	/// </summary>
	public static void addPlayerExp(GS.GAME_MODE mode, GS.CHAR_CLASS c, int addExp) {
		int exp = getPlayerExp(mode, c) ;
		exp += addExp;
		setPlayerExp(mode, c, exp);
	}
	
	/// <summary>
	/// Uses the same mode and class key selection as getPlayerExp, but for the stored level;
	/// unmatched combinations return 0.
	/// </summary>
	public static int getPlayerLv(GS.GAME_MODE mode, GS.CHAR_CLASS c) {
		int lv = 0;
		if (mode == GS.GAME_MODE.MODE_HUNDRED) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					lv  = GS.getInt(GS.DB_INT_HUNDRED_LV_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					lv  = GS.getInt(GS.DB_INT_HUNDRED_LV_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					lv  = GS.getInt(GS.DB_INT_HUNDRED_LV_WIZARD);
					break;
			}
		} else if (mode == GS.GAME_MODE.MODE_CHALLENGE) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					lv  = GS.getInt(GS.DB_INT_CHALLENGE_LV_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					lv  = GS.getInt(GS.DB_INT_CHALLENGE_LV_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					lv  = GS.getInt(GS.DB_INT_CHALLENGE_LV_WIZARD);
					break;
			}
		}
		return lv;
	}
	
	/// <summary>
	/// Mirror of getPlayerLv; an unmatched mode or class saves nothing.
	/// </summary>
	public static void setPlayerLv(GS.GAME_MODE mode, GS.CHAR_CLASS c, int lv) {
		if (mode == GS.GAME_MODE.MODE_HUNDRED) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					GS.saveInt(lv, GS.DB_INT_HUNDRED_LV_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					GS.saveInt(lv, GS.DB_INT_HUNDRED_LV_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					GS.saveInt(lv, GS.DB_INT_HUNDRED_LV_WIZARD);
					break;
			}
		} else if (mode == GS.GAME_MODE.MODE_CHALLENGE) {
			switch(c) {
				case GS.CHAR_CLASS.CLASS_FIGHTER:
					GS.saveInt(lv, GS.DB_INT_CHALLENGE_LV_FIGHT);
					break;
				case GS.CHAR_CLASS.CLASS_SHAMAN:
					GS.saveInt(lv, GS.DB_INT_CHALLENGE_LV_SHAMAN);
					break;
				case GS.CHAR_CLASS.CLASS_WIZARD:
					GS.saveInt(lv, GS.DB_INT_CHALLENGE_LV_WIZARD);
					break;
			}
		}
	}
	
	/// <summary>
	/// Adds to the stored level with no upper bound; adding 1 to level 9 saves 10, which moves
	/// getLevelUpExp onto its 3000-per-level rate.
	/// </summary>
	public static void addPlayerLv(GS.GAME_MODE mode, GS.CHAR_CLASS c, int addLv) {
		int lv = getPlayerLv(mode, c);
		lv += addLv;
		setPlayerLv(mode, c, lv);
	}
	
	/// <summary>
	/// Fixed max HP per class; any other class, such as CLASS_MONSTER, gets 999.
	/// </summary>
	public static float getPlayerHP(GS.CHAR_CLASS c) {
		if (c == GS.CHAR_CLASS.CLASS_FIGHTER) {
			return 1000f;
		} else if (c == GS.CHAR_CLASS.CLASS_SHAMAN) {
			return 700f;
		} else if (c == GS.CHAR_CLASS.CLASS_WIZARD) {
			return 500f;
		} else {
			return 999f;
		}
	}
	
	/// <summary>
	/// Both title parts are IDs stored per class and padded to three digits to form the key: prefix
	/// 7 and suffix 12 give ADJ_007 and TITLE_012, and the two translations are joined with one
	/// space.
	/// </summary>
	public static string getPlayerTitle(GS.CHAR_CLASS c) {
		int idPrefix = GS.getClassInt(c, GS.DB_INT_TITLE_PREFIX);
		int idSuffix = GS.getClassInt(c, GS.DB_INT_TITLE_SUFFIX);
		string prefix = ScriptLocalization.Get("ADJ_" + idPrefix.ToString("D3"));
		string suffix = ScriptLocalization.Get("TITLE_" + idSuffix.ToString("D3"));
		return prefix + " " + suffix;
	}
	
	/// <summary>
	/// Sets the edges as insets from the anchors: offsetMin takes left and bottom as given, and
	/// offsetMax negates right and top, so SetRect(t, 10, 20, 30, 40) gives offsetMin (10, 40) and
	/// offsetMax (-30, -20).
	/// </summary>
	public static void SetRect(RectTransform trs, float left, float top, float right, float bottom)
	{
		trs.offsetMin = new Vector2(left, bottom);
		trs.offsetMax = new Vector2(-right, -top); 
	}
	
	/// <summary>
	/// Steps a shared value by 0.1 on each call and wraps it to 0 once it passes 1.0, so successive
	/// calls cycle through values between 0 and about 1 instead of being random.
	/// </summary>
	public static float getRndtime() {
		F_RandomTime += 0.1f;
		if (F_RandomTime > 1.0f)
			F_RandomTime = 0f;
		return F_RandomTime;
	}
	
	public static int dice100()
	{
		// The integer Range excludes its max, so 101 makes the result 1 to 100 inclusive.
		return UnityEngine.Random.Range(1,101);
	}
	
	public static int rndAry(int aryLen)
	{
		// Returns an index from 0 to aryLen-1, valid for an array of that length.
		return UnityEngine.Random.Range(0,aryLen);
	}
	
	/// <summary>
	/// In-place Fisher-Yates shuffle: each position i swaps with a random index from i to the end,
	/// which may be i itself. With three items, i=0 picks from 0 to 2, i=1 picks from 1 to 2, and
	/// i=2 swaps with itself.
	/// </summary>
	public static void reshuffleList<T>(List<T> items) 
	{
		for(int i=0; i < items.Count; i++) {
			
			// Grab current item
			T temp = items[i];
			
			// Generate random index
			int randomIndex = UnityEngine.Random.Range(i, items.Count);
			
			// Swap
			items[i] = items[randomIndex];
			items[randomIndex] = temp;
		}
	}
	
	/// <summary>
	/// Same in-place shuffle as reshuffleList, run over the array's Length.
	/// </summary>
	public static void reshuffleArray<T>(T[] items) 
	{
		for(int i=0; i < items.Length; i++) {
			
			// Grab current item
			T temp = items[i];
			
			// Generate random index
			int randomIndex = UnityEngine.Random.Range(i, items.Length);
			
			// Swap
			items[i] = items[randomIndex];
			items[randomIndex] = temp;
		}
	}
	
	/// <summary>
	/// Wraps text in a rich-text size tag: ("Hi", 24) gives &lt;size=24&gt;Hi&lt;/size&gt;, which
	/// only shows as a size change where rich text is enabled.
	/// </summary>
	public static string appendSizeString(string originalStr, int size)
	{
		string str = originalStr;
		str = "<size=" + size.ToString() + ">" + str + "</size>";
		return str;
	}

	/// <summary>
	/// Color is a struct, so the copy is edited and assigned back; assigning img.color.a directly
	/// would not compile.
	/// </summary>
	public static void setImageAlpha(Image img, float alphaValue)
	{
		Color color = img.color;
		color.a = alphaValue;
		img.color = color;
	}

	/// <summary>
	/// Stores the target first and then loads the Loading scene synchronously; swapping the two
	/// steps would open the loading scene before the target is set.
	/// </summary>
	public static void enterLoadingScreen(string targetScene) 
	{
		model_GV.G_LoadTargetScene = targetScene;
		SceneManager.LoadScene(model_GV.Scene_Loading);
	}

	public static void loadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	/// <summary>
	/// Uses the registered loading controller when one exists; otherwise it loads synchronously at
	/// once and delayTime is ignored.
	/// </summary>
	public static void loadAsyncScene(string sceneName, float delayTime)
	{
		if (loadingCTL != null)
			loadingCTL.loadAsyncScene(sceneName, delayTime);
		else
			SceneManager.LoadScene(sceneName);
	}

	/// <summary>
	/// Adds 1 to max because the integer Range excludes it, so rndInt(1, 6) returns 1 to 6.
	/// </summary>
	public static int rndInt (int minValue, int maxValue) {
		return UnityEngine.Random.Range (minValue, maxValue+1);
	}

	/// <summary>
	/// The float overload of Random.Range includes both ends, so no adjustment is needed here.
	/// </summary>
	public static float rndFloat (float minValue, float maxValue) {
		return UnityEngine.Random.Range (minValue, maxValue);
	}

	/// <summary>
	/// Reparents the child, then resets its local scale to 1 and local position to zero, so it sits
	/// at the parent's origin wherever it was before.
	/// </summary>
	public static void resetParent(Transform child, Transform parent) {
		child.SetParent(parent);
		child.localScale = Vector3.one;
		child.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Rune atlas sprites, loaded on first use by getRuneSpriteArray and then kept for the life of
	/// the process.
	/// </summary>
	static Sprite[] aryRuneSprites;

	static Sprite[] getRuneSpriteArray() {
		if (aryRuneSprites == null) {
			aryRuneSprites = Resources.LoadAll<Sprite>("ArtComponent/UI/Rune/Atlas_Rune");
		}
		return aryRuneSprites;
	}

	private static string getRuneEnableImage(model_rune r) {
		return "rune_" + r.Keyname + "_p";
	}

	private static string getRuneDisableImage(model_rune r) {
		return "rune_" + r.Keyname + "_c";
	}

	/// <summary>
	/// Looks the rune up as CLASS_MONSTER, builds rune_&lt;Keyname&gt;_p for enabled or
	/// rune_&lt;Keyname&gt;_c for disabled, and scans the atlas for a sprite with exactly that
	/// name. A miss logs an error and returns null, so callers must handle null.
	/// </summary>
	public static Sprite loadRuneSprite(model_rune.RuneID rID, model_GV.RUNE_IMAGE_TYPE rType) {
		model_rune r = model_rune.getRuneByID(rID, GS.CHAR_CLASS.CLASS_MONSTER);
		Sprite returnSprite = null;
		string spriteName = string.Empty;
		if (rType == RUNE_IMAGE_TYPE.ri_Enable) {
			spriteName = getRuneEnableImage(r);
		} else if (rType == RUNE_IMAGE_TYPE.ri_Disable) {
			spriteName = getRuneDisableImage(r);
		}

		Sprite[] aryTemp = getRuneSpriteArray();
		foreach (Sprite s in aryTemp) {
			if (s.name == spriteName) {
				returnSprite = s;
				break;
			}
		}
		if (returnSprite == null) {
			Debug.LogError("Can't find rune sprite: " + rID);
		}
		return returnSprite;
	}

	public enum RUNE_IMAGE_TYPE {
		ri_Enable,
		ri_Disable,
	}

	/// <summary>
	/// Reads the rune ID stored in skill slot 1, 2 or 3 for the class; any other slot or class
	/// leaves 0, which is also cast to RuneID.
	/// </summary>
	public static model_rune.RuneID getSkillSlot(int slot, GS.CHAR_CLASS gClass) {
		int runeID = 0;
		if (gClass == GS.CHAR_CLASS.CLASS_FIGHTER) {
			switch(slot) {
			case 1:
				runeID = GS.getInt(GS.DB_INT_FIGHTER_SKILL01);
				break;
			case 2:
				runeID = GS.getInt(GS.DB_INT_FIGHTER_SKILL02);
				break;
			case 3:
				runeID = GS.getInt(GS.DB_INT_FIGHTER_SKILL03);
				break;
			}
		} else if (gClass == GS.CHAR_CLASS.CLASS_SHAMAN) {
			switch(slot) {
			case 1:
				runeID = GS.getInt(GS.DB_INT_SHAMAN_SKILL01);
				break;
			case 2:
				runeID = GS.getInt(GS.DB_INT_SHAMAN_SKILL02);
				break;
			case 3:
				runeID = GS.getInt(GS.DB_INT_SHAMAN_SKILL03);
				break;
			}
		} else if (gClass == GS.CHAR_CLASS.CLASS_WIZARD) {
			switch(slot) {
			case 1:
				runeID = GS.getInt(GS.DB_INT_WIZARD_SKILL01);
				break;
			case 2:
				runeID = GS.getInt(GS.DB_INT_WIZARD_SKILL02);
				break;
			case 3:
				runeID = GS.getInt(GS.DB_INT_WIZARD_SKILL03);
				break;
			}
		}
		return (model_rune.RuneID) runeID;
	}

	/// <summary>
	/// Each of the six colour arrays holds 16 sprite name prefixes, indexed 0 to 15 and picked by
	/// getRuneSkinPrefix.
	/// </summary>
	private static string[] sigilBtnPrefix_Red = new string[] {"基礎印1-0", "樣式01-1-", "樣式02-1-", "樣式03-1-", "樣式04-1-",
		"樣式05-1-","樣式06-1-","樣式07-1-","樣式08-1-","樣式09-1-","樣式10-1-","樣式11-1-","樣式12-1-","樣式13-1-","樣式14-1-","樣式15-1-"};

	private static string[] sigilBtnPrefix_Green = new string[] {"基礎印3-0", "樣式01-3-", "樣式02-3-", "樣式03-3-", "樣式04-3-",
		"樣式05-3-","樣式06-3-","樣式07-3-","樣式08-3-","樣式09-3-","樣式10-3-","樣式11-3-","樣式12-3-","樣式13-3-","樣式14-3-","樣式15-3-"};

	private static string[] sigilBtnPrefix_Purple = new string[] {"基礎印6-0", "樣式01-6-", "樣式02-6-", "樣式03-6-", "樣式04-6-",
		"樣式05-6-","樣式06-6-","樣式07-6-","樣式08-6-","樣式09-6-","樣式10-6-","樣式11-6-","樣式12-6-","樣式13-6-","樣式14-6-","樣式15-6-"};

	private static string[] sigilBtnPrefix_White = new string[] {"基礎印2-0", "樣式01-2-", "樣式02-2-", "樣式03-2-", "樣式04-2-",
		"樣式05-2-","樣式06-2-","樣式07-2-","樣式08-2-","樣式09-2-","樣式10-2-","樣式11-2-","樣式12-2-","樣式13-2-","樣式14-2-","樣式15-2-"};

	private static string[] sigilBtnPrefix_Yellow = new string[] {"基礎印5-0", "樣式01-5-", "樣式02-5-", "樣式03-5-", "樣式04-5-",
		"樣式05-5-","樣式06-5-","樣式07-5-","樣式08-5-","樣式09-5-","樣式10-5-","樣式11-5-","樣式12-5-","樣式13-5-","樣式14-5-","樣式15-5-"};

	private static string[] sigilBtnPrefix_Blue = new string[] {"基礎印4-0", "樣式01-4-", "樣式02-4-", "樣式03-4-", "樣式04-4-",
		"樣式05-4-","樣式06-4-","樣式07-4-","樣式08-4-","樣式09-4-","樣式10-4-","樣式11-4-","樣式12-4-","樣式13-4-","樣式14-4-","樣式15-4-"};

	/// <summary>
	/// myNumber 1 to 6 chooses the colour array (1 red, 2 green, 3 purple, 4 white, 5 yellow, 6
	/// blue) and idx chooses the entry, so (3, 1) returns index 3 of the red array; idx must be 0
	/// to 15.
	/// </summary>
	public static string getRuneSkinPrefix(int idx, int myNumber) {
		string[] aryPrefix = null;
		string prefix = string.Empty;

		switch (myNumber) {
		case 1:
			aryPrefix = sigilBtnPrefix_Red;
			break;
		case 2:
			aryPrefix = sigilBtnPrefix_Green;
			break;
		case 3:
			aryPrefix = sigilBtnPrefix_Purple;
			break;
		case 4:
			aryPrefix = sigilBtnPrefix_White;
			break;
		case 5:
			aryPrefix = sigilBtnPrefix_Yellow;
			break;
		case 6:
			aryPrefix = sigilBtnPrefix_Blue;
			break;
		default:
			Debug.LogError("getPrefix myNumber = " + myNumber);
			break;
		}
		if (idx > aryPrefix.Length - 1) {
			Debug.LogError("getPrefix idx = " + idx);
		}
		prefix = aryPrefix[idx];
		return prefix;
	}

	/// <summary>
	/// Uses the same 1 to 6 colour numbering as getRuneSkinPrefix, so 2 gives
	/// ArtComponent/UI/SigilButton/Atlas_SigilBtnSkin_Green; other numbers log an error and return
	/// the folder path alone.
	/// </summary>
	public static string getRuneSkinAtlasPath(int myNumber) {
		string atlasPath = "ArtComponent/UI/SigilButton/";
		string atlasName = string.Empty;

		switch (myNumber) {
		case 1:
			atlasName = "Atlas_SigilBtnSkin_Red";
			break;
		case 2:
			atlasName = "Atlas_SigilBtnSkin_Green";
			break;
		case 3:
			atlasName = "Atlas_SigilBtnSkin_Purple";
			break;
		case 4:
			atlasName = "Atlas_SigilBtnSkin_White";
			break;
		case 5:
			atlasName = "Atlas_SigilBtnSkin_Yellow";
			break;
		case 6:
			atlasName = "Atlas_SigilBtnSkin_Blue";
			break;
		default:
			Debug.LogError("getAtlasPath myNumber = " + myNumber);
			break;
		}
		return atlasPath + atlasName;
	}

	/// <summary>
	/// Uses the same colour numbering, mapped to the GS key that stores that colour's chosen skin;
	/// other numbers log an error and return an empty string.
	/// </summary>
	public static string getRuneSkinDBString(int myNumber) {

		switch (myNumber) {
		case 1:
			return GS.DB_INT_SIGIL_SKIN_RED;
		case 2:
			return GS.DB_INT_SIGIL_SKIN_GREEN;
		case 3:
			return GS.DB_INT_SIGIL_SKIN_PURPLE;
		case 4:
			return GS.DB_INT_SIGIL_SKIN_WHITE;
		case 5:
			return GS.DB_INT_SIGIL_SKIN_YELLOW;
		case 6:
			return GS.DB_INT_SIGIL_SKIN_BLUE;
		default:
			Debug.LogError("getRuneSkinDBString myNumber = " + myNumber);
			return string.Empty;
		}
	}

}

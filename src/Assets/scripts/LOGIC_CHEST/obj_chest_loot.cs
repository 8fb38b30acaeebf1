/*
 * Chooses, shows and grants a treasure chest reward, drawn from the items of each category the
 * player does not own yet, or gold. Each getFreeID_* method lists a category's IDs, drops the
 * owned ones, stores how many remain in a count_* field and returns one random free ID or
 * NO_FOUND_ERROR_CODE. getLootType and getItemProbability run all of them and use those counts as
 * draw weights. getLootType caches the picked IDs and the gold amount, so getLootIDByType must
 * follow it and come before the next draw. setLootImageByID sets lootName as a side effect for
 * getLootNameByID, and giveLoot writes the reward into GS save data and moves the loot counter
 * that the next getLootType call reads.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class obj_chest_loot : MonoBehaviour
{
    /// <summary>
    /// Loot categories. getLootType returns one of them, and the same value selects the branch in
    /// getLootIDByType, setLootImageByID, getItemImage, getLootTypeName and giveLoot.
    /// </summary>
    public enum lootType
    {
        LT_MONSTERBOOK_STORY,
        LT_MONSTERBOOK_IMAGE,
        LT_WORLDSTORY,
        LT_MONSTER_SKIN,
        LT_SIGIL_BUTTON,
        LT_BADGET_NAME,
        LT_BADGET_ADJ,
        LT_GOLD
    }

    /// <summary>
    /// Sentinel that each getFreeID_* method returns when its category has no free ID left. Every
    /// availability check compares against it, so a real ID with this value would be treated as
    /// unavailable.
    /// </summary>
    public static int NO_FOUND_ERROR_CODE = 9999;
    /// <summary>
    /// getLootType rounds gold amounts down to a multiple of this value.
    /// </summary>
    public static int GOLD_COIN_VALUE = 20;
    /// <summary>
    /// Its three slot tiers supply the full list of monster skin IDs and their sprites, so it must
    /// be assigned before any draw.
    /// </summary>
    public monsterSkinCTL monSkinCTL;
    /// <summary>
    /// Badge sprites, indexed by badge ID minus one. When an array is left empty, it is loaded from
    /// Resources on first use.
    /// </summary>
    public Sprite[] spriteArray_adj;
    public Sprite[] spriteArray_title;
    /// <summary>
    /// getLootType and getItemProbability fill this with every type that still has a free item. In
    /// getLootType it only decides whether the fallback return is taken, because the draw itself
    /// uses the count_* weights.
    /// </summary>
    List<lootType> candidateTypes = new List<lootType>();
    /// <summary>
    /// Scratch list shared by the getFreeID_* methods. Each of them clears it first, so it holds
    /// only the list built by the last such call.
    /// </summary>
    List<int> freeIDs = new List<int>();

    /// <summary>
    /// IDs picked by the last getLootType or getItemProbability call, one per category, or
    /// NO_FOUND_ERROR_CODE. getLootIDByType reads them back.
    /// </summary>
    int itemID_MONSTERBOOK_STORY;
    int itemID_MONSTERBOOK_IMAGE;
    int itemID_WORLDSTORY;
    int itemID_MONSTER_SKIN;
    int itemID_SIGIL_BUTTON;
    int itemID_BADGET_NAME;
    int itemID_BADGET_ADJ;
    /// <summary>
    /// Gold amount for the current chest. It is set only in getLootType.
    /// </summary>
    int goldValue;

    //機率值
    int count_MONSTERBOOK_STORY;
    int count_MONSTERBOOK_IMAGE;
    int count_WORLDSTORY;
    int count_MONSTER_SKIN;
    int count_SIGIL_BUTTON;
    int count_BADGET_NAME;
    int count_BADGET_ADJ;
    /// <summary>
    /// One Image per loot type. setLootImageByID hides all of them and shows the matching one, so
    /// every one must be assigned.
    /// </summary>
    public Image lootimg_MONSTERBOOK_STORY;
    public Image lootimg_MONSTERBOOK_IMAGE;
    public Image lootimg_WORLDSTORY;
    public Image lootimg_MONSTER_SKIN;
    public Image lootimg_SIGIL_BUTTON;
    public Image lootimg_BADGET_NAME;
    public Image lootimg_BADGET_ADJ;
    public Image lootimg_GOLD;
    /// <summary>
    /// Optional. When set, its myCost bounds the gold amount.
    /// </summary>
    public btn_shop_chest chestCostRef;

    /// <summary>
    /// Share of each type as a fraction from 0 to 1, rounded to two decimals and filled by
    /// getItemProbability. prob_GOLD takes whatever the item shares leave.
    /// </summary>
    public float prob_MONSTERBOOK_STORY;
    public float prob_MONSTERBOOK_IMAGE;
    public float prob_WORLDSTORY;
    public float prob_MONSTER_SKIN;
    public float prob_SIGIL_BUTTON;
    public float prob_BADGET_NAME;
    public float prob_BADGET_ADJ;
    public float prob_GOLD;
    /// <summary>
    /// Display name of the last item whose image or name was set. The getImage_* and set_*_name
    /// helpers write it, and getLootNameByID returns it.
    /// </summary>
    string lootName;

    public lootType getLootType(int chestType)
    {
        // Each getFreeID_* call below refreshes its count_* weight only when something is free.
        // The else branches further down zero the counts, and that is what keeps a previous
        // chest's weights from carrying over.
        candidateTypes.Clear();

        itemID_MONSTERBOOK_STORY = getFreeID_MONSTERBOOK_STORY();
        itemID_MONSTERBOOK_IMAGE = getFreeID_MONSTERBOOK_IMAGE();
        itemID_WORLDSTORY = getFreeID_WORLDSTORY();
        itemID_MONSTER_SKIN = getFreeID_MONSTER_SKIN();
        itemID_SIGIL_BUTTON = getFreeID_SIGIL_BUTTON();
        itemID_BADGET_NAME = getFreeID_BADGET_NAME();
        itemID_BADGET_ADJ = getFreeID_BADGET_ADJ();

        //clamp避免太沒質感
        if (chestCostRef != null)
        {
            // With a cost of 400 this draws from rndInt(200, 380), and the result is then rounded
            // down below.
            goldValue = model_GV.rndInt((int)(chestCostRef.myCost * 0.5f), chestCostRef.myCost - 20);
        }
        else if (model_GV.rndInt(1, 20) == 10)
        {
            // Without a cost reference, rndInt(1, 20) landing on 10 selects the large gold range.
            goldValue = model_GV.rndInt(500, 1000);
        }
        else
        {
            goldValue = model_GV.rndInt(140, 360);
        }

        // Integer division drops the remainder: 357 / 20 = 17, and 17 times 20 gives 340.
        goldValue = goldValue / GOLD_COIN_VALUE * GOLD_COIN_VALUE;

        // Test mode leaves at most monster book images and gold reachable. The forced sentinels
        // make the checks below zero the other counts.
        if (GS.TEST_FLAG_CHEST_LOOT == true)
        {
            itemID_MONSTERBOOK_STORY = NO_FOUND_ERROR_CODE;
            itemID_WORLDSTORY = NO_FOUND_ERROR_CODE;
            itemID_MONSTER_SKIN = NO_FOUND_ERROR_CODE;
            itemID_SIGIL_BUTTON = NO_FOUND_ERROR_CODE;
            itemID_BADGET_NAME = NO_FOUND_ERROR_CODE;
            itemID_BADGET_ADJ = NO_FOUND_ERROR_CODE;
        }

        // Until a first monster skin has been granted, once the loot counter exceeds 1 every other
        // item category is closed, so the draw can only give a skin or gold. giveLoot sets the
        // flag when it gives a skin.
        if (GS.getBool(GS.DB_BOOL_GIVE_FIRST_MON_SKIN) == false && GS.getInt(GS.DB_INT_CHEST_LOOT_CONTROL) > 1)
        {
            itemID_MONSTERBOOK_STORY = NO_FOUND_ERROR_CODE;
            itemID_MONSTERBOOK_IMAGE = NO_FOUND_ERROR_CODE;
            itemID_WORLDSTORY = NO_FOUND_ERROR_CODE;
            itemID_SIGIL_BUTTON = NO_FOUND_ERROR_CODE;
            itemID_BADGET_NAME = NO_FOUND_ERROR_CODE;
            itemID_BADGET_ADJ = NO_FOUND_ERROR_CODE;
        }

        // A found ID adds its type to the candidates and keeps the weight set by its getFreeID_*
        // call. A sentinel zeroes the weight, so the type cannot be drawn.
        if (itemID_MONSTER_SKIN != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_MONSTER_SKIN);
        }
        else
        {
            count_MONSTER_SKIN = 0;
        }

        if (itemID_SIGIL_BUTTON != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_SIGIL_BUTTON);
        }
        else
        {
            count_SIGIL_BUTTON = 0;
        }

        if (itemID_BADGET_NAME != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_BADGET_NAME);
        }
        else
        {
            count_BADGET_NAME = 0;
        }

        if (itemID_BADGET_ADJ != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_BADGET_ADJ);
        }
        else
        {
            count_BADGET_ADJ = 0;
        }

        if (itemID_MONSTERBOOK_IMAGE != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_MONSTERBOOK_IMAGE);
        }
        else
        {
            count_MONSTERBOOK_IMAGE = 0;
        }

        //三寶箱必出一個遊戲幣
        //開不到外觀、稱號、image之後要補寶到額外貨幣 or 劇情文章
        if ((GS.getInt(GS.DB_INT_CHEST_LOOT_CONTROL) < model_GV.rndInt(6, 12)) ||
            (count_MONSTER_SKIN == 0 && count_SIGIL_BUTTON == 0 && count_BADGET_NAME == 0 && count_BADGET_ADJ == 0 && count_MONSTERBOOK_IMAGE == 0))
        {
            // Story loot and gold join the candidates only while the loot counter is below a
            // random threshold from rndInt(6, 12), or when no skin, sigil, badge or monster book
            // image is left. giveLoot raises the counter for each story it grants and resets it
            // for any other item, so a long run of stories shuts stories out until another item
            // drops.
            if (itemID_MONSTERBOOK_STORY != NO_FOUND_ERROR_CODE)
            {
                candidateTypes.Add(lootType.LT_MONSTERBOOK_STORY);
            }
            else
            {
                count_MONSTERBOOK_STORY = 0;
            }
            if (itemID_WORLDSTORY != NO_FOUND_ERROR_CODE)
            {
                candidateTypes.Add(lootType.LT_WORLDSTORY);
            }
            else
            {
                count_WORLDSTORY = 0;
            }
            candidateTypes.Add(lootType.LT_GOLD);
        }
        else
        {
            // The gate failed, so both story weights are zeroed and neither story type can come
            // from this chest.
            count_MONSTERBOOK_STORY = 0;
            count_WORLDSTORY = 0;
        }

        // Fallback for when no type was added to the candidates.
        if (candidateTypes.Count == 0)
        {
            return lootType.LT_BADGET_NAME;
        }

        int finalCount;
        int randFinalCount;
        // Weighted draw: the counts are stacked into consecutive ranges, and the extra tenth past
        // them (integer division) is the gold range. With 100 monster book stories and 50 skins
        // left and everything else zero, the total is 150 + 15 = 165. A roll of at most 100 gives
        // a story, 101 to 150 gives a skin, and anything higher falls through to gold.
        finalCount = count_MONSTERBOOK_STORY + count_MONSTERBOOK_IMAGE + count_WORLDSTORY + count_MONSTER_SKIN + count_SIGIL_BUTTON + count_BADGET_NAME + count_BADGET_ADJ;
        int plusFinalCount = finalCount / 10;//＝理論上0次
        finalCount += plusFinalCount;
        randFinalCount = model_GV.rndInt(1, finalCount);

        int tempStart;
        // Ranges follow the order of these checks. Reordering them changes which roll maps to
        // which type, but not the odds, since each type's share stays equal to its count.
        tempStart = count_MONSTERBOOK_STORY;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_MONSTERBOOK_STORY;
        }
        tempStart = tempStart + count_MONSTERBOOK_IMAGE;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_MONSTERBOOK_IMAGE;
        }
        tempStart = tempStart + count_WORLDSTORY;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_WORLDSTORY;
        }
        tempStart = tempStart + count_MONSTER_SKIN;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_MONSTER_SKIN;
        }
        tempStart = tempStart + count_SIGIL_BUTTON;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_SIGIL_BUTTON;
        }
        tempStart = tempStart + count_BADGET_NAME;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_BADGET_NAME;
        }
        tempStart = tempStart + count_BADGET_ADJ;
        if (randFinalCount <= tempStart)
        {
            return lootType.LT_BADGET_ADJ;
        }

        // Reached only when the roll lands past every item range, that is, in the extra tenth.
        return lootType.LT_GOLD;
    }

    //極度機掰的寫法，但是也是無可奈何之計，必須配合給機率進行抽物DROP
    public void getItemProbability()
    {
        // Fills the prob_* fields from the same free-item counts as getLootType, but without the
        // test flag, the first-skin restriction or the story gate. Story types therefore always
        // keep their weight here.
        prob_MONSTERBOOK_STORY = 0;
        prob_MONSTERBOOK_IMAGE = 0;
        prob_WORLDSTORY = 0;
        prob_MONSTER_SKIN = 0;
        prob_SIGIL_BUTTON = 0;
        prob_BADGET_NAME = 0;
        prob_BADGET_ADJ = 0;
        prob_GOLD = 0;
        candidateTypes.Clear();

        //檢查物品是否還有剩？
        itemID_MONSTERBOOK_STORY = getFreeID_MONSTERBOOK_STORY();
        // These calls also cache item IDs, overwriting the ones picked by an earlier getLootType
        // call.
        itemID_MONSTERBOOK_IMAGE = getFreeID_MONSTERBOOK_IMAGE();
        itemID_WORLDSTORY = getFreeID_WORLDSTORY();
        itemID_MONSTER_SKIN = getFreeID_MONSTER_SKIN();
        itemID_SIGIL_BUTTON = getFreeID_SIGIL_BUTTON();
        itemID_BADGET_NAME = getFreeID_BADGET_NAME();
        itemID_BADGET_ADJ = getFreeID_BADGET_ADJ();

        if (itemID_MONSTER_SKIN != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_MONSTER_SKIN);
        }
        else
        {
            count_MONSTER_SKIN = 0;
        }

        if (itemID_SIGIL_BUTTON != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_SIGIL_BUTTON);
        }
        else
        {
            count_SIGIL_BUTTON = 0;
        }

        if (itemID_BADGET_NAME != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_BADGET_NAME);
        }
        else
        {
            count_BADGET_NAME = 0;
        }

        if (itemID_BADGET_ADJ != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_BADGET_ADJ);
        }
        else
        {
            count_BADGET_ADJ = 0;
        }

        if (itemID_MONSTERBOOK_IMAGE != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_MONSTERBOOK_IMAGE);
        }
        else
        {
            count_MONSTERBOOK_IMAGE = 0;
        }

        if (itemID_MONSTERBOOK_STORY != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_MONSTERBOOK_STORY);
        }
        else
        {
            count_MONSTERBOOK_STORY = 0;
        }

        if (itemID_WORLDSTORY != NO_FOUND_ERROR_CODE)
        {
            candidateTypes.Add(lootType.LT_WORLDSTORY);
        }
        else
        {
            count_WORLDSTORY = 0;
        }

        //三寶箱必出一個遊戲幣
        candidateTypes.Add(lootType.LT_GOLD);

        //計算機率
        float finalCount;
        float tempCount;
        finalCount = count_MONSTERBOOK_STORY + count_MONSTERBOOK_IMAGE + count_WORLDSTORY + count_MONSTER_SKIN + count_SIGIL_BUTTON + count_BADGET_NAME + count_BADGET_ADJ;
        // Unlike in getLootType, this division is done in float, so the gold share is exactly a
        // tenth of the item total: with 150 items the total becomes 165.
        tempCount = finalCount / 10;//＝理論上0次
        finalCount += tempCount;
        if (finalCount == 0) finalCount = 1;    // nothing left to find: every item probability is 0 and gold takes it all

        prob_MONSTERBOOK_STORY = count_MONSTERBOOK_STORY / finalCount;
        prob_MONSTERBOOK_IMAGE = count_MONSTERBOOK_IMAGE / finalCount;
        prob_WORLDSTORY = count_WORLDSTORY / finalCount;
        prob_MONSTER_SKIN = count_MONSTER_SKIN / finalCount;
        prob_SIGIL_BUTTON = count_SIGIL_BUTTON / finalCount;
        prob_BADGET_NAME = count_BADGET_NAME / finalCount;
        prob_BADGET_ADJ = count_BADGET_ADJ / finalCount;
        // Each share is rounded to two decimals: 100 / 165 = 0.606 becomes 0.61, and 50 / 165 =
        // 0.303 becomes 0.30.
        prob_MONSTERBOOK_STORY = Mathf.Round(prob_MONSTERBOOK_STORY * 100) / 100;
        prob_MONSTERBOOK_IMAGE = Mathf.Round(prob_MONSTERBOOK_IMAGE * 100) / 100;
        prob_WORLDSTORY = Mathf.Round(prob_WORLDSTORY * 100) / 100;
        prob_MONSTER_SKIN = Mathf.Round(prob_MONSTER_SKIN * 100) / 100;
        prob_SIGIL_BUTTON = Mathf.Round(prob_SIGIL_BUTTON * 100) / 100;
        prob_BADGET_NAME = Mathf.Round(prob_BADGET_NAME * 100) / 100;
        prob_BADGET_ADJ = Mathf.Round(prob_BADGET_ADJ * 100) / 100;

        // Gold gets the remainder after rounding, here 1 - (0.61 + 0.30) = 0.09. When nothing is
        // left, gold gets 1.
        prob_GOLD = 1 - (prob_MONSTERBOOK_STORY + prob_MONSTERBOOK_IMAGE + prob_WORLDSTORY + prob_MONSTER_SKIN + prob_SIGIL_BUTTON + prob_BADGET_NAME + prob_BADGET_ADJ);

    }

    public int getLootIDByType(lootType typeID)
    {
        // Returns the ID cached by the latest draw. For gold the value is the coin amount, not an
        // ID.
        switch (typeID)
        {
            case lootType.LT_BADGET_ADJ:
                return itemID_BADGET_ADJ;
            case lootType.LT_BADGET_NAME:
                return itemID_BADGET_NAME;
            case lootType.LT_SIGIL_BUTTON:
                return itemID_SIGIL_BUTTON;
            case lootType.LT_MONSTER_SKIN:
                return itemID_MONSTER_SKIN;
            case lootType.LT_WORLDSTORY:
                return itemID_WORLDSTORY;
            case lootType.LT_MONSTERBOOK_STORY:
                return itemID_MONSTERBOOK_STORY;
            case lootType.LT_MONSTERBOOK_IMAGE:
                return itemID_MONSTERBOOK_IMAGE;
            case lootType.LT_GOLD:
                return goldValue;
        }

        // A type with no case logs an error and yields the sentinel.
        Debug.LogError("getLootIDByType: " + typeID);
        return NO_FOUND_ERROR_CODE;
    }

    public void setLootImageByID(int lootID, lootType typeID)
    {
        // Every image is hidden first, so only the drawn type stays visible.
        lootimg_MONSTERBOOK_STORY.enabled = false;
        lootimg_MONSTERBOOK_IMAGE.enabled = false;
        lootimg_WORLDSTORY.enabled = false;
        lootimg_MONSTER_SKIN.enabled=false;
        lootimg_SIGIL_BUTTON.enabled = false;
        lootimg_BADGET_NAME.enabled = false;
        lootimg_BADGET_ADJ.enabled = false;
        lootimg_GOLD.enabled = false;

        // The sprite getters also set lootName. The two story types keep their existing sprite and
        // only update the name. Gold changes neither the sprite nor lootName.
        switch (typeID)
        {
            case lootType.LT_BADGET_ADJ:
                lootimg_BADGET_ADJ.sprite = getImage_BADGET_ADJ(lootID);
                lootimg_BADGET_ADJ.enabled = true;
                break;
            case lootType.LT_BADGET_NAME:
                lootimg_BADGET_NAME.sprite = getImage_BADGET_NAME(lootID);
                lootimg_BADGET_NAME.enabled = true;
                break;
            case lootType.LT_SIGIL_BUTTON:
                lootimg_SIGIL_BUTTON.sprite = getImage_SIGIL(lootID);
                lootimg_SIGIL_BUTTON.enabled = true;
                break;
            case lootType.LT_MONSTER_SKIN:
                lootimg_MONSTER_SKIN.sprite = getImage_MONSTER_SKIN(lootID);
                lootimg_MONSTER_SKIN.enabled = true;
                break;
            case lootType.LT_WORLDSTORY:
                set_WORLDSTORY_name(lootID);
                lootimg_WORLDSTORY.enabled = true;
                break;
            case lootType.LT_MONSTERBOOK_STORY:
                set_MONSTERBOOK_name(lootID);
                lootimg_MONSTERBOOK_STORY.enabled = true;
                break;
            case lootType.LT_MONSTERBOOK_IMAGE:
                lootimg_MONSTERBOOK_IMAGE.sprite = getImage_MONSTERBOOK_IMAGE(lootID);
                lootimg_MONSTERBOOK_IMAGE.enabled = true;
                break;
            case lootType.LT_GOLD:
                lootimg_GOLD.enabled = true;
                break;
        }
    }

    public Image getItemImage(lootType typeID)
    {
        // Returns the Image for the type without changing its sprite or visibility. A value
        // outside the enum gives null.
        switch (typeID)
        {
            case lootType.LT_BADGET_ADJ:
                return lootimg_BADGET_ADJ;
            case lootType.LT_BADGET_NAME:
                return lootimg_BADGET_NAME;
            case lootType.LT_SIGIL_BUTTON:
                return lootimg_SIGIL_BUTTON;
            case lootType.LT_MONSTER_SKIN:
                return lootimg_MONSTER_SKIN;
            case lootType.LT_WORLDSTORY:
                return lootimg_WORLDSTORY;
            case lootType.LT_MONSTERBOOK_STORY:
                return lootimg_MONSTERBOOK_STORY;
            case lootType.LT_MONSTERBOOK_IMAGE:
                return lootimg_MONSTERBOOK_IMAGE;
            case lootType.LT_GOLD:
                return lootimg_GOLD;
        }

        return null;
    }

    public string getLootTypeName(int lootID, lootType typeID)
    {
        // lootID matters only for world stories. Every other type maps to fixed localized labels.
        switch (typeID)
        {
            case lootType.LT_MONSTERBOOK_STORY:
                return ScriptLocalization.Get("LOOT_TYPE_MONSTERBOOK_STORY");
            case lootType.LT_MONSTERBOOK_IMAGE:
                return ScriptLocalization.Get("LOOT_TYPE_MONSTERBOOK_IMAGE");
            case lootType.LT_WORLDSTORY:
                // World story IDs map to a category by range: above 4000 is Travel, 3001 to 4000
                // Legend, 2001 to 3000 Race, 1001 to 2000 Geography, and 1000 or below God. ID
                // 2500, for example, gets the Race label.
                string storyType = ScriptLocalization.Get("worldStoryType_God");
                if (lootID > 4000)
                {
                    storyType = ScriptLocalization.Get("worldStoryType_Travel");
                }
                else if (lootID > 3000)
                {
                    storyType = ScriptLocalization.Get("worldStoryType_Legend");
                }
                else if (lootID > 2000)
                {
                    storyType = ScriptLocalization.Get("worldStoryType_Race");
                }
                else if (lootID > 1000)
                {
                    storyType = ScriptLocalization.Get("worldStoryType_Geography");
                }

                return ScriptLocalization.Get("LOOT_TYPE_WORLDSTORY") + "-" + storyType;
            case lootType.LT_MONSTER_SKIN:
                return ScriptLocalization.Get("LOOT_TYPE_MONSTER_SKIN");
            case lootType.LT_SIGIL_BUTTON:
                return ScriptLocalization.Get("LOOT_TYPE_SIGIL_BUTTON");
            case lootType.LT_BADGET_NAME:
                return ScriptLocalization.Get("COLLECTION_BADGET") + "-" + ScriptLocalization.Get("TEXT_FIELD_TITLE_SUFFIX");
            case lootType.LT_BADGET_ADJ:
                return ScriptLocalization.Get("COLLECTION_BADGET") + "-" + ScriptLocalization.Get("TEXT_FIELD_TITLE_PREFIX");
        }

        // Types with no case, gold among them, get an empty name.
        return string.Empty;
    }

    public string getLootNameByID(int lootID, lootType typeID)
    {
        // Ignores both arguments and returns the name left by the last setLootImageByID call, so
        // it must follow that call for the same item.
        return lootName;
    }

    public void giveLoot(int lootID, lootType typeID)
    {
        // The loot counter read by getLootType goes up by one for each story granted and resets to
        // 0 for any other item. Gold has no case, so this method stores nothing for it.
        switch (typeID)
        {
            case lootType.LT_BADGET_ADJ:
                GS.saveInt(0, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.addIntToIntList(lootID, GS.DB_INTARY_OWNED_BADGET_ADJ);
                break;
            case lootType.LT_BADGET_NAME:
                GS.saveInt(0, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.addIntToIntList(lootID, GS.DB_INTARY_OWNED_BADGET_TITLE);
                break;
            case lootType.LT_SIGIL_BUTTON:
                GS.saveInt(0, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.addIntToIntList(lootID, GS.DB_INTARY_OWNED_SIGIL_BUTTON);
                break;
            case lootType.LT_MONSTER_SKIN:
                GS.saveInt(0, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.addIntToIntList(lootID, GS.DB_INTARY_OWNED_MONSTER_SKIN);
                // Marks the first skin as given, which lifts the skin-only restriction in
                // getLootType.
                GS.saveBool(true, GS.DB_BOOL_GIVE_FIRST_MON_SKIN);
                break;
            case lootType.LT_WORLDSTORY:
                GS.addInt(1, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.giveWorldStory((WorldStory.WorldStoryID)lootID);
                break;
            case lootType.LT_MONSTERBOOK_STORY:
                GS.addInt(1, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.giveMonsterbookStory((Monster.MonsterList)lootID);
                break;
            case lootType.LT_MONSTERBOOK_IMAGE:
                GS.saveInt(0, GS.DB_INT_CHEST_LOOT_CONTROL);
                GS.giveMonsterbookImage((Monster.MonsterList)lootID);
                break;
        }  
    }

    int getFreeID_BADGET_ADJ()
    {
        // Builds IDs 1 through MAX_BADGET_ADJ_NUMBER inclusive, removes the owned ones and returns
        // a random remaining ID. The other getFreeID_* methods repeat this pattern with different
        // ID sources.
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_BADGET_ADJ);
        freeIDs.Clear();
        for (int i = 1; i <= panel_Badget_CTL.MAX_BADGET_ADJ_NUMBER; i++)
        {
            freeIDs.Add(i);
        }
        model_GV.reshuffleList(freeIDs);


        // List.Remove drops only the first match and ignores IDs not in the list, so duplicate or
        // unknown entries in the saved list change nothing.
        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0)
        {
            // The weight is written only when something is left. Callers zero it otherwise.
            count_BADGET_ADJ = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    int getFreeID_BADGET_NAME()
    {
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_BADGET_TITLE);
        freeIDs.Clear();
        // The upper bound is exclusive here, so title IDs run from 1 to MAX_BADGET_TITLE_NUMBER -
        // 1.
        for (int i = 1; i < panel_Badget_CTL.MAX_BADGET_TITLE_NUMBER; i++)
        {
            freeIDs.Add(i);
        }
        model_GV.reshuffleList(freeIDs);


        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0)
        {
            count_BADGET_NAME = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    int getFreeID_SIGIL_BUTTON()
    {
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_SIGIL_BUTTON);
        freeIDs.Clear();
        // A sigil ID combines a color and a set as color * 100 + set, with color 1 to 6 and set 0
        // to MAX_SET_NUMBER. Color 3 with set 5 gives 305, which getImage_SIGIL splits back apart.
        for (int k = 0; k <= ui_rune_skin_btn.MAX_SET_NUMBER; k++)
        {
            for (int i = 1; i <= 6; i++)
            {
                freeIDs.Add(i * 100 + k);
            }
        }
        model_GV.reshuffleList(freeIDs);


        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0)
        {
            count_SIGIL_BUTTON = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    int getFreeID_MONSTER_SKIN()
    {
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_MONSTER_SKIN);
        freeIDs.Clear();
        // Skin IDs come from the three slot tiers of monSkinCTL, so only monsters with a slot
        // there can drop.
        foreach (mon_slot_btn item in monSkinCTL.tier_low_slots)
        {
            freeIDs.Add((int)item.myID);
        }

        foreach (mon_slot_btn item in monSkinCTL.tier_med_slots)
        {
            freeIDs.Add((int)item.myID);
        }

        foreach (mon_slot_btn item in monSkinCTL.tier_high_slots)
        {
            freeIDs.Add((int)item.myID);
        }

        model_GV.reshuffleList(freeIDs);


        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0)
        {
            count_MONSTER_SKIN = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    public void TestGetFreeID_WORLDSTORY()
    {
        // Runs the world story lookup and discards the ID. It still updates count_WORLDSTORY and
        // whatever reshuffleList does to the shared list.
        int returnID = getFreeID_WORLDSTORY();
    }

    int getFreeID_WORLDSTORY()
    {
        // WorldStory.initFreeStoryArray rebuilds the free list; no owned IDs are removed here. The
        // static list goes straight to reshuffleList, so any reordering applies to the shared
        // WorldStory.story_free.
        WorldStory.initFreeStoryArray();

        if (WorldStory.story_free.Count > 0)
        {
            count_WORLDSTORY = WorldStory.story_free.Count;
            model_GV.reshuffleList(WorldStory.story_free);
            return (int)WorldStory.story_free[model_GV.rndAry(WorldStory.story_free.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    int getFreeID_MONSTERBOOK_STORY()
    {
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_STORY);
        freeIDs.Clear();
        // Monster book story IDs run from 1 to 275.
        for (int i = 1; i < 276; i++)
        {
            freeIDs.Add(i);
        }
        model_GV.reshuffleList(freeIDs);

        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0)
        {
            count_MONSTERBOOK_STORY = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    int getFreeID_MONSTERBOOK_IMAGE()
    {
        List<int> ownedIDs = GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_IMAGE);
        freeIDs.Clear();

        // Only monsters listed in Monster.monbookImgArray can give a monster book image.
        int N = Monster.monbookImgArray.Length;
        for (int i = 0; i < N; i++)
        {
            freeIDs.Add((int)Monster.monbookImgArray[i]);
        }
        model_GV.reshuffleList(freeIDs);

        for (int i = 0; i < ownedIDs.Count; i++)
        {
            freeIDs.Remove(ownedIDs[i]);
        }

        if (freeIDs.Count > 0) 
        {
            count_MONSTERBOOK_IMAGE = freeIDs.Count;
            return freeIDs[model_GV.rndAry(freeIDs.Count)];
        }

        return NO_FOUND_ERROR_CODE;
    }

    Sprite getImage_BADGET_ADJ(int badgetID)
    {
        // The atlas is loaded only when the inspector array is empty, so the first call pays for
        // the load.
        if (spriteArray_adj.Length == 0)
        {
            spriteArray_adj = Resources.LoadAll<Sprite>("Badget/atlas_badget_adj");
        }

        // D3 pads the ID to three digits, so ID 7 reads the key ADJ_007.
        lootName = ScriptLocalization.Get("ADJ_" + badgetID.ToString("D3"));

        // IDs are 1-based, so ID n uses index n - 1. An ID beyond the array logs an error and
        // falls back to the last sprite.
        if (badgetID <= spriteArray_adj.Length)
        {
            return spriteArray_adj[badgetID - 1];
        }

        Debug.LogError("getImage_BADGET_ADJ: " + badgetID);
        return spriteArray_adj[spriteArray_adj.Length - 1];
    }

    Sprite getImage_BADGET_NAME(int badgetID)
    {
        if (spriteArray_title.Length == 0)
        {
            spriteArray_title = Resources.LoadAll<Sprite>("Badget/atlas_badget_title");
        }

        // Same scheme as the adjective badges, with TITLE_ keys: ID 12 reads TITLE_012.
        lootName = ScriptLocalization.Get("TITLE_" + badgetID.ToString("D3"));

        if (badgetID <= spriteArray_title.Length)
        {
            return spriteArray_title[badgetID - 1];
        }

        Debug.LogError("getImage_BADGET_NAME: " + badgetID);
        return spriteArray_title[spriteArray_title.Length - 1];
    }

    Sprite getImage_SIGIL(int sigilID)
    {
        // Splits the ID built in getFreeID_SIGIL_BUTTON: 305 / 100 = 3 gives the color, and 305 -
        // 300 = 5 gives the set.
        int myColorNumber = sigilID / 100;
        int runeSkinValue = sigilID - myColorNumber * 100;
        string prefix = model_GV.getRuneSkinPrefix(runeSkinValue, myColorNumber);
        string spirteName = prefix + "1";
        string atlasPath = model_GV.getRuneSkinAtlasPath(myColorNumber);
        // D02 pads the set number to two digits, so set 5 reads SIGIL_SET_NAME_05.
        string setName = ScriptLocalization.Get("SIGIL_SET_NAME_" + runeSkinValue.ToString("D02"));
        string godName = string.Empty;
        // Colors 1 to 6 each have a god name key. Any other color logs an error and leaves the god
        // part of lootName empty.
        switch (myColorNumber)
        {
            case 1:
                godName = ScriptLocalization.Get("GOD_NAME_RED");
                break;
            case 2:
                godName = ScriptLocalization.Get("GOD_NAME_GREEN");
                break;
            case 3:
                godName = ScriptLocalization.Get("GOD_NAME_PURPLE");
                break;
            case 4:
                godName = ScriptLocalization.Get("GOD_NAME_WHITE");
                break;
            case 5:
                godName = ScriptLocalization.Get("GOD_NAME_YELLOW");
                break;
            case 6:
                godName = ScriptLocalization.Get("GOD_NAME_BLUE");
                break;
            default:
                Debug.LogError("getImage_SIGIL myColorNumber = " + myColorNumber);
                break;
        }
        lootName = setName + " - " + godName;
        return PPTextureManage.getInstance().LoadAtlasSprite(atlasPath, spirteName);
    }

    Sprite getImage_MONSTER_SKIN(int monID)
    {
        // lootName is set from the monster model before the search, so the name is set even when
        // no sprite is found.
        model_monster mon = model_monster.getMonsterByID((model_monster.mID)monID);
        lootName = mon.monName;

        // Returns the sprite of the first slot in any tier whose ID matches. A skin missing from
        // all three tiers logs an error and returns null.
        foreach (mon_slot_btn item in monSkinCTL.tier_low_slots)
        {
            if ((int)item.myID == monID)
            {
                return item.GetComponent<Image>().sprite;
            }
        }

        foreach (mon_slot_btn item in monSkinCTL.tier_med_slots)
        {
            if ((int)item.myID == monID)
            {
                return item.GetComponent<Image>().sprite;
            }
        }

        foreach (mon_slot_btn item in monSkinCTL.tier_high_slots)
        {
            if ((int)item.myID == monID)
            {
                return item.GetComponent<Image>().sprite;
            }
        }

        Debug.LogError("getImage_MONSTER_SKIN monID = " + monID);
        return null;
    }

    void set_WORLDSTORY_name(int storyID)
    {
        // Sets only the name. The world story Image keeps its own sprite.
        WorldStory story = WorldStory.getWorldStoryByID((WorldStory.WorldStoryID)storyID);
        lootName = story.title;
    }

    void set_MONSTERBOOK_name(int monID)
    {
        // Sets only the name. The monster book story Image keeps its own sprite.
        Monster monster = Monster.getMonsterByID((Monster.MonsterList)monID);
        lootName = monster.name;
    }

    //隨機抽圖生成圖片檔案名稱
    Sprite getImage_MONSTERBOOK_IMAGE(int monID)
    {
        // GS.getMonsterImage gives the Resources path for the monster. If nothing loads there, the
        // error is logged and null becomes the sprite.
        Monster monster = Monster.getMonsterByID((Monster.MonsterList)monID);
        lootName = monster.name;

        string imgName = GS.getMonsterImage(monster);

        Sprite photo = (Sprite)Resources.Load(imgName, typeof(Sprite));

        if (photo != null)
        {
            return photo;
        }

        Debug.LogError("getImage_MONSTERBOOK_IMAGE monID = " + monID);
        return null;
    }
}

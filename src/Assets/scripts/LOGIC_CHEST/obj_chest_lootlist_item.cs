/*
 * Fills one row of a chest loot list. It hides every type icon, then shows either a gold count or
 * the type and name texts. It then turns on the one icon that matches the loot type.
 */
using UnityEngine;
using UnityEngine.UI;


public class obj_chest_lootlist_item : MonoBehaviour
{
    public Text text_lootType;
    public Text text_lootName;
    public Text text_goldValue;

    public Image lootimg_MONSTERBOOK_STORY;
    public Image lootimg_MONSTERBOOK_IMAGE;
    public Image lootimg_WORLDSTORY;
    public Image lootimg_MONSTER_SKIN;
    public Image lootimg_SIGIL_BUTTON;
    public Image lootimg_BADGET_NAME;
    public Image lootimg_BADGET_ADJ;
    public Image lootimg_GOLD;

    /// <summary>
    /// For most types the row's icon takes its sprite from img. The world-story and
    /// monster-book-story icons keep their own sprite, so img is not read for those types.
    /// </summary>
    public void setLootInfo(obj_chest_loot.lootType typeID, Image img, string sType, string sName, int goldValue)
    {
        // Every icon is switched off first, so a row only shows the icon for the current type and
        // nothing left from an earlier call.
        lootimg_MONSTERBOOK_STORY.enabled = false;
        lootimg_MONSTERBOOK_IMAGE.enabled = false;
        lootimg_WORLDSTORY.enabled = false;
        lootimg_MONSTER_SKIN.enabled = false;
        lootimg_SIGIL_BUTTON.enabled = false;
        lootimg_BADGET_NAME.enabled = false;
        lootimg_BADGET_ADJ.enabled = false;
        lootimg_GOLD.enabled = false;

        // Gold rows show only a count: the type label's whole object is hidden and the name text
        // is turned off, so sType and sName are ignored.
        if (typeID == obj_chest_loot.lootType.LT_GOLD)
        {
            text_goldValue.enabled = true;
            text_lootType.gameObject.SetActive(false);
            text_lootName.enabled = false;

            // For example, goldValue 25 shows "x25".
            text_goldValue.text = "x" + goldValue.ToString();
        }
        else
        {
            text_goldValue.enabled = false;
            text_lootType.gameObject.SetActive(true);
            text_lootName.enabled = true;

            // Non-gold rows use the two strings as given, and goldValue is ignored.
            text_lootType.text = sType;
            text_lootName.text = sName;
        }

        switch (typeID)
        {
            case obj_chest_loot.lootType.LT_BADGET_ADJ:
                lootimg_BADGET_ADJ.sprite = img.sprite;
                lootimg_BADGET_ADJ.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_BADGET_NAME:
                lootimg_BADGET_NAME.sprite = img.sprite;
                lootimg_BADGET_NAME.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_SIGIL_BUTTON:
                lootimg_SIGIL_BUTTON.sprite = img.sprite;
                lootimg_SIGIL_BUTTON.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_MONSTER_SKIN:
                lootimg_MONSTER_SKIN.sprite = img.sprite;
                lootimg_MONSTER_SKIN.enabled = true;
                break;

            // No sprite is copied here, so the icon keeps the sprite it already has.
            case obj_chest_loot.lootType.LT_WORLDSTORY:
                lootimg_WORLDSTORY.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_MONSTERBOOK_STORY:
                lootimg_MONSTERBOOK_STORY.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_MONSTERBOOK_IMAGE:
                lootimg_MONSTERBOOK_IMAGE.sprite = img.sprite;
                lootimg_MONSTERBOOK_IMAGE.enabled = true;
                break;

            case obj_chest_loot.lootType.LT_GOLD:
                lootimg_GOLD.sprite = img.sprite;
                lootimg_GOLD.enabled = true;
                break;
        }
    }
}

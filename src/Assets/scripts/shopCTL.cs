/*
 * Handles buying chests in the shop. Each chest button sends its cost, name and chest type on
 * release. shopCTL then checks the gold, deducts the cost, updates the gold label and starts the
 * chest controller. Gamble chests drop a lootbox. Other types set how many loot rolls chestCTL
 * will make, then drop the chest prefab that matches the type's value.
 */
using System;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class btn_shop_chest : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public shopCTL myCTL;
	public Image backgroundLight;
	public Transform chestIcon;
	public Text textCost;
	public Text textChestName;
	public int myCost;
	public shopCTL.chestType ctype;
	public obj_lootbox lootBox;
	public Text textDescription;

	// Use this for initialization
	void Start () {
		textCost.text = myCost.ToString();
		// Only gamble chests fill in a description: <min> and <max> in the localized text are
		// replaced with the lootbox coin range.
		if( ctype == shopCTL.chestType.CHESET_GAMBLE )
		{
           
			string str = ScriptLocalization.Get("CHEST_DES_LV_GAMBLE");
			str = str.Replace( "<min>", lootBox.MIN_COIN.ToString() );
			str = str.Replace("<max>", lootBox.MAX_COIN.ToString());
			textDescription.text = str;

		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		backgroundLight.enabled = false;
		chestIcon.localScale = Vector3.one;
		if ( eventData.pointerEnter != null && eventData.pointerEnter.transform.IsChildOf( transform ) )	// let go over the chest, not dragged away
			myCTL.pressChestBtn( myCost, textChestName.text, ctype );
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		backgroundLight.enabled = true;
		chestIcon.localScale = Vector3.one * 1.05f;
	}


}

public class shopCTL : MonoBehaviour
{
    // a chest's value is its index in chestCTL.container_chest
    public enum chestType
    {
        CHESET_ONE_ITEM,
        CHESET_MULTI_ITEM,
        CHESET_GAMBLE
    }

    public chestCTL chestController;
    public obj_gold_label label_gold_value;
    public GameObject obj_notEnoughGold;

    public void pressChestBtn(int cost, string chestName, chestType type)
    {
        int currentGold = GS.getGold();
        // Equal gold is enough: with 100 gold, a cost of 100 passes and leaves 0.
        if (currentGold < cost)
        {
            obj_notEnoughGold.GetComponent<ui_panel_fade>().enabelPanel();
            return;
        }
        GS.addGold(-cost);
        // currentGold was read before the deduction, so the label receives both the old and the
        // new total.
        label_gold_value.setValue(currentGold, GS.getGold());

        chestController.GetComponent<ui_panel_fade>().enabelPanel();
        if (type == chestType.CHESET_GAMBLE)
        {
            chestController.displaylootbox();
            return;
        }
        // A multi-item chest makes one roll per result row, so the roll count follows
        // lootResultItemAry.Length.
        if (type == chestType.CHESET_MULTI_ITEM)
            chestController.gTotalItemNumber = chestController.lootResultItemAry.Length;
        else
            chestController.gTotalItemNumber = 1;
        // The enum value is used as the prefab index: a one-item chest uses container_chest[0] and
        // a multi-item chest uses container_chest[1].
        chestController.giveChest((int)type);
    }
}

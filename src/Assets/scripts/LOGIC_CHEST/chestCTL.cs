/*
 * Runs the chest-opening presentation. giveChest or giveMimicChest creates a chest prefab under
 * the rank-up container and tweens it in, then openChest rolls the loot and animates it. When
 * gTotalItemNumber is above one, the rolls cycle through a pool of reusable item transforms and
 * fill the result list shown at the end; otherwise one shared item display shows a single roll.
 * Callers must set gTotalItemNumber before openChest, and displayLootItem depends on
 * addedCollectionChest from an earlier give call. displaylootbox drops a separate lootbox prefab
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class chestCTL : MonoBehaviour
{
	public AM_Title myAM;
	public RectTransform container_resultWindow;
	public Transform[] container_chest;
    public Transform container_lootbox;
	public DOTweenAnimation animateCurveReference;
	public DOTweenAnimation animateCurveReference2;
    public GameObject container_rankup;
	public CanvasGroup container_rankupText;
	public DOTweenAnimation chestFade;
	public GameObject obj_ChestItem;
    public Transform container_lootText;
    public Text text_lootType;
    public Text text_lootName;
    public Text text_lootGold;
	public obj_chest_loot lootCTL;
	/// <summary>
	/// Number of loot rolls that openChest performs. It must not exceed lootResultItemAry.Length,
	/// because displayLootItems indexes that array once per roll.
	/// </summary>
	public int gTotalItemNumber;
	public obj_chest_multi_item oCurrentMultiItemChest;

	/// <summary>
	/// Pool of item transforms reused round-robin. multiLootItemAryIdx persists across chest
	/// openings and wraps to 0, so a pool of 3 used for 5 rolls gives indexes 0, 1, 2, 0, 1.
	/// </summary>
	public Transform[] multiLootItemAry;
	int multiLootItemAryIdx;

	public ui_panel_fade lootResultPane;
	public DOTweenAnimation lootResultPaneScale;
	public obj_chest_lootlist_item[] lootResultItemAry;
	
	/// <summary>
	/// Last chest created by giveChest or giveMimicChest. displayLootItem reads the obj_chest under
	/// it to shoot coins.
	/// </summary>
	Transform addedCollectionChest;

	public void giveChest(int chestNum)
	{
		addedCollectionChest = Instantiate( container_chest[chestNum], container_rankup.transform );
		addedCollectionChest.localPosition = new Vector3( 0, -400, 0);
		// With From(), the tween runs from twice the result window height down to the local y of
		// -400 set above, so the chest falls into place after the 0.5 s delay.
		Tweener moveToFinal = addedCollectionChest.DOLocalMoveY(container_resultWindow.rect.height*2,1);
		moveToFinal.From();
		moveToFinal.SetDelay(0.5f);
		moveToFinal.SetEase( animateCurveReference.easeCurve );
		myAM.playSound(myAM.chestFall, 1.25f);
		// The text fade starts 1.25 s in, before the 0.5 s delay plus the 1 s fall ends at 1.5 s.
		container_rankupText.DOFade(0,0.5f).SetDelay(1.25f);
		
		addedCollectionChest.gameObject.SetActive(true);
		obj_ChestItem.gameObject.SetActive(false);
	}

	public void giveMimicChest(int chestNum, float yPos)
	{
		addedCollectionChest = Instantiate(container_chest[chestNum], container_rankup.transform);
		addedCollectionChest.localPosition = new Vector3(0, -400, 0);
		// Unlike giveChest, this tweens world y: from one unit above the mimic's y down to the new
		// chest's position, with an InBack ease.
		Tweener moveToFinal = addedCollectionChest.DOMoveY(yPos+1, 1);
		moveToFinal.From();
		moveToFinal.SetDelay(0.25f);
		moveToFinal.SetEase(Ease.InBack);
		myAM.playSound(myAM.chestFall, 1.25f);
		addedCollectionChest.gameObject.SetActive(true);
		obj_ChestItem.gameObject.SetActive(false);
	}

	public void openChest(float yPos )
	{
		// A count of 0 or 1 takes the single-item path.
		if( gTotalItemNumber > 1 )
		{
			StartCoroutine( displayLootItems(yPos) );

		}
		else
		{
			StartCoroutine( displayLootItem(yPos) );
		}
		

	}

	IEnumerator displayLootItems( float yPos )
	{
		myAM.stopBGM(0f,0.5f);
		var wait04 = new WaitForSeconds (0.4f);
		var wait05 = new WaitForSeconds (0.5f);
		var wait06 = new WaitForSeconds (0.6f);


		// Every result row is hidden first, so only rows filled during this run show in the final
		// list.
		foreach( obj_chest_lootlist_item item in lootResultItemAry )
		{
			item.gameObject.SetActive( false );
		}
		yield return new WaitForSeconds( 2.5f );
		for (int i = 0; i < gTotalItemNumber; i++)
		{
			if( gTotalItemNumber > 1 )
			{
				if( i == gTotalItemNumber - 1 )
				{
					oCurrentMultiItemChest.hideChestImage();
				}
			}
			Transform addedItem = multiLootItemAry[multiLootItemAryIdx];
			multiLootItemAryIdx++;
			if( multiLootItemAryIdx >= multiLootItemAry.Length ) multiLootItemAryIdx = 0;
			// Pooled items are reset to alpha 0 and full scale here, because each earlier use
			// ended by shrinking the item to scale zero.
			addedItem.GetComponent<CanvasGroup>().alpha = 0;

			addedItem.localScale = Vector3.one;


            // setupt lootCTL for multilootitem
            obj_chest_loot.lootType typeID;
			obj_chest_loot multiLootCTL = addedItem.GetComponent<obj_chest_loot>();
			multiLootItemScript sc = addedItem.GetComponent<multiLootItemScript>();
			// These calls use the pooled item's own obj_chest_loot, not the shared lootCTL that
			// displayLootItem uses.
			typeID = multiLootCTL.getLootType(1);
			int lootID = multiLootCTL.getLootIDByType(typeID);
			multiLootCTL.setLootImageByID(lootID, typeID);
			multiLootCTL.giveLoot(lootID, typeID);
			if(  typeID == obj_chest_loot.lootType.LT_GOLD )
			{
				sc.text_lootGold.enabled = true;
				sc.text_lootType.gameObject.SetActive(false);
				sc.text_lootName.enabled = false;
				sc.text_lootGold.text = "x" + lootID.ToString();
				// For gold, lootID is shown as the amount ("x" plus lootID), and the coin burst is
				// sized as lootID divided by GOLD_COIN_VALUE.
				oCurrentMultiItemChest.shotGoldCoin( lootID / obj_chest_loot.GOLD_COIN_VALUE );
			}
			else
			{
				sc.text_lootGold.enabled = false;
				sc.text_lootType.gameObject.SetActive(true);
				sc.text_lootName.enabled = true;
				sc.text_lootType.text = multiLootCTL.getLootTypeName( lootID, typeID );
				sc.text_lootName.text = multiLootCTL.getLootNameByID( lootID, typeID );

				if( typeID == obj_chest_loot.lootType.LT_MONSTERBOOK_STORY || typeID == obj_chest_loot.lootType.LT_WORLDSTORY )
				{
					// Story loot also gets a coin burst, sized from rndInt(80, 140) divided by
					// GOLD_COIN_VALUE.
					oCurrentMultiItemChest.shotGoldCoin(model_GV.rndInt( 80,140 ) / obj_chest_loot.GOLD_COIN_VALUE );
				}
			}


			lootResultItemAry[i].gameObject.SetActive( true );
			lootResultItemAry[i].setLootInfo( typeID, multiLootCTL.getItemImage(typeID), sc.text_lootType.text, sc.text_lootName.text, lootID );


			addedItem.position = new Vector3(0, yPos + 0.1f, 0);
			sc.container_lootText.localScale = Vector3.zero;
			addedItem.gameObject.SetActive(true);
			oCurrentMultiItemChest.particleObj01.GetComponent<ParticleSystem>().Emit(15);
			// Every item except the last also shoots rndInt(1, 3) plain coins.
			if( i < gTotalItemNumber - 1)
			{
				oCurrentMultiItemChest.shotCoin(model_GV.rndInt(1, 3));
			}
			addedItem.GetComponent<DOTweenAnimation>().DORestartById("MoveUp");
			addedItem.GetComponent<DOTweenAnimation>().DORestartById("FadeIn");

			myAM.playSound(myAM.chest_multi_item_appear);
			// Timing for each item: 0.6 s for move-up and fade-in, then 0.4 s with the text shown,
			// then a 0.4 s shrink inside a 0.5 s wait before the item is deactivated, 1.5 s per
			// roll in all.
			yield return wait06;

			sc.container_lootText.GetComponent<DOTweenAnimation>().DORestart(false);
			yield return wait04;
			addedItem.DOScale( Vector3.zero, 0.4f );
			sc.rollingLight.Stop();
            yield return wait05;
            addedItem.gameObject.SetActive(false);
        }

		oCurrentMultiItemChest.particleObj02.GetComponent<ParticleSystem>().Stop();

		// The collection total is reported once, after every roll has been given.
		GameCenter.gc_ReportScore(GS.getTotalCollectionNumber(), GameCenter.LeaderboardID.LID_COLLECTIONS);

		yield return new WaitForSeconds( 1 );
		if( gTotalItemNumber > 1 )
		{
			oCurrentMultiItemChest.closeChestPanel();
		}
		lootResultPane.enabelPanel();
		lootResultPaneScale.DORestart(false);
		myAM.playSound( myAM.show_loot_result_list );
		myAM.playBGMDelay(0f, 1.28f);

	}

	IEnumerator displayLootItem( float yPos )
	{
		// Single-item path: the loot is rolled and given at once. The item is placed at yPos while
		// hidden, appears 0.7 s later, and its text pops in 1 s after that.
		obj_ChestItem.gameObject.SetActive(false);
		obj_chest_loot.lootType typeID;
        typeID = lootCTL.getLootType(1);
        int lootID = lootCTL.getLootIDByType(typeID);

        lootCTL.setLootImageByID(lootID, typeID);
        lootCTL.giveLoot(lootID, typeID);


		GameCenter.gc_ReportScore(GS.getTotalCollectionNumber(), GameCenter.LeaderboardID.LID_COLLECTIONS);

        if (typeID == obj_chest_loot.lootType.LT_GOLD)
        {
            text_lootGold.enabled = true;
            text_lootType.gameObject.SetActive(false);
            text_lootName.enabled = false;
            text_lootGold.text = "x" + lootID.ToString();
			// Coins come from the obj_chest under the chest made by the last give call, so
			// giveChest or giveMimicChest must run before openChest.
			addedCollectionChest.GetComponentInChildren<obj_chest>().shotGoldCoin(lootID / obj_chest_loot.GOLD_COIN_VALUE);
        }
        else
        {
            text_lootGold.enabled = false;
            text_lootType.gameObject.SetActive(true);
            text_lootName.enabled = true;
            text_lootType.text = lootCTL.getLootTypeName(lootID, typeID);
            text_lootName.text = lootCTL.getLootNameByID(lootID, typeID);

			if( typeID == obj_chest_loot.lootType.LT_MONSTERBOOK_STORY || typeID == obj_chest_loot.lootType.LT_WORLDSTORY )
			{
				addedCollectionChest.GetComponentInChildren<obj_chest>().shotGoldCoin(model_GV.rndInt( 80,140 ) / obj_chest_loot.GOLD_COIN_VALUE );
			}
		}

        obj_ChestItem.transform.position = new Vector3(0, yPos, 0);
        yield return new WaitForSeconds(0.7f);

        container_lootText.localScale = Vector3.zero;
        obj_ChestItem.gameObject.SetActive(true);
        obj_ChestItem.GetComponent<DOTweenAnimation>().DORestart(false);
        yield return new WaitForSeconds(1);

        container_lootText.GetComponent<DOTweenAnimation>().DORestart(false);
        yield return new WaitForSeconds(2);
    }




	/// <summary>
	/// Drops the lootbox prefab with the same fall as giveChest. It keeps the new object in a local
	/// variable, so addedCollectionChest still points at the earlier chest.
	/// </summary>
	public void displaylootbox()
	{
		Transform addedCollectionChest = Instantiate( container_lootbox, container_rankup.transform );
		addedCollectionChest.localPosition = new Vector3( 0, -400, 0);
		Tweener moveToFinal = addedCollectionChest.DOLocalMoveY(container_resultWindow.rect.height*2,1);
		moveToFinal.From();
		moveToFinal.SetDelay(0.5f);
		moveToFinal.SetEase( animateCurveReference.easeCurve );
		myAM.playSound(myAM.lootboxFall, 1.25f);
		
		addedCollectionChest.gameObject.SetActive(true);
	}

	public void closeChestPanel()
	{
		transform.GetComponent<ui_panel_fade>().disablePanel();
	}
}

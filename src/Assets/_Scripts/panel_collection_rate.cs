/*
 * Fills seven collection progress rows, each a percentage text and a slider, from saved ownership
 * lists. Every row divides the count of owned IDs by a total. The total comes from a constant,
 * from the length of another class's array, or from fixed numbers. The resulting fraction is
 * written both as a "P1" percentage and as the slider value.
 */
using UnityEngine;
using System.Collections.Generic;

using I2.Loc;

public class panel_collection_rate : MonoBehaviour {


	public UnityEngine.UI.Text text_percent_sigil;
	public UnityEngine.UI.Slider image_percent_sigil;
	public UnityEngine.UI.Text text_percent_badget_adj;
	public UnityEngine.UI.Slider image_percent_badget_adj;
	public UnityEngine.UI.Text text_percent_badget_name;
	public UnityEngine.UI.Slider image_percent_badget_name;
	public UnityEngine.UI.Text text_percent_monster_skin;
	public UnityEngine.UI.Slider image_percent_monster_skin;
	public UnityEngine.UI.Text text_percent_monbook_text;
	public UnityEngine.UI.Slider image_percent_monbook_text;
	public UnityEngine.UI.Text text_percent_monbook_image;
	public UnityEngine.UI.Slider image_percent_monbook_image;
	public UnityEngine.UI.Text text_percent_worldstory;
	public UnityEngine.UI.Slider image_percent_worldstory;	

	public monsterSkinCTL monSkinCTL;

	/// <summary>
	/// This field is reused by every row, so between calls it holds the last list read.
	/// </summary>
	List<int> ownCollectionList = new List<int>();

	public void setupCollectionRateDisplay() {
		float gCollection = 0.0f;
		float gTotal = 0.0f;

		//// 1. sigil ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_SIGIL_BUTTON );

		gCollection = ownCollectionList.Count;
		// Six sigils per set; if MAX_SET_NUMBER were 10, the total is 60, and 15 owned gives 0.25.
		gTotal = ui_rune_skin_btn.MAX_SET_NUMBER * 6;

		// gCollection is a float, so this is real division; integer division would round every
		// partial rate down to 0.
		gCollection = gCollection / gTotal;

		// "{0:P1}" multiplies by 100 and keeps one decimal, so 0.1234 shows about 12.3%; the exact
		// spacing and separators follow the current culture.
		text_percent_sigil.text = string.Format("{0:P1}", gCollection) ;
		image_percent_sigil.value = gCollection;


		//// 2. badget_adj ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_BADGET_ADJ );

		gCollection = ownCollectionList.Count;
		gTotal = panel_Badget_CTL.MAX_BADGET_ADJ_NUMBER;

		gCollection = gCollection / gTotal;

		text_percent_badget_adj.text = string.Format("{0:P1}", gCollection) ;
		image_percent_badget_adj.value = gCollection;

		//// 3. badget_name ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_BADGET_TITLE );

		gCollection = ownCollectionList.Count;
		gTotal = panel_Badget_CTL.MAX_BADGET_ADJ_NUMBER;

		gCollection = gCollection / gTotal;

		text_percent_badget_name.text = string.Format("{0:P1}", gCollection) ;
		image_percent_badget_name.value = gCollection;

		//// 4. monster skin ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_MONSTER_SKIN );
		// The skin total is the number of slots across the low, medium and high tiers.
		gTotal = monSkinCTL.tier_low_slots.Length 
			+ monSkinCTL.tier_med_slots.Length 
			+ monSkinCTL.tier_high_slots.Length;

		gCollection = ownCollectionList.Count;
		// A zero total gives Infinity, or NaN when nothing is owned either.
		gCollection = gCollection / gTotal;

		text_percent_monster_skin.text = string.Format("{0:P1}", gCollection) ;
		image_percent_monster_skin.value = gCollection;

		//// 5. MONSTERBOOK text ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_MONSTERBOOK_STORY );

		// The story total is fixed at 275.
		gTotal = 275.0f;

		gCollection = ownCollectionList.Count;
		gCollection = gCollection / gTotal;

		text_percent_monbook_text.text = string.Format("{0:P1}", gCollection) ;
		image_percent_monbook_text.value = gCollection;

		//// 6. MONSTERBOOK Image ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_MONSTERBOOK_IMAGE );

		// The image total is the length of Monster.monbookImgArray.
		gTotal = Monster.monbookImgArray.Length;

		gCollection = ownCollectionList.Count;
		gCollection = gCollection / gTotal;

		text_percent_monbook_image.text = string.Format("{0:P1}", gCollection) ;
		image_percent_monbook_image.value = gCollection;


		//// 7. WorldStory ////
		ownCollectionList = GS.getIntList( GS.DB_INTARY_OWNED_WORLDSTORY );

		// These fixed counts add up to 199; owning 50 stories gives 50/199, about 25.1%.
		gTotal = 45.0f;
		gTotal += 47.0f;
		gTotal += 9.0f;
		gTotal += 32.0f;
		gTotal += 66.0f;

		gCollection = ownCollectionList.Count;
		gCollection = gCollection / gTotal;

		text_percent_worldstory.text = string.Format("{0:P1}", gCollection) ;
		image_percent_worldstory.value = gCollection;



	}


}

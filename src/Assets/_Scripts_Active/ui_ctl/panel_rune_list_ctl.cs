/*
 * Drives the rune screen for one character class: a paged grid of rune slots and three equip
 * buttons that hold the class's skill slots 1 to 3. Picking a class redraws everything and selects
 * equip button 1. That selection calls setSelectedSkill, which highlights the grid slot showing
 * the same rune. A grid slot click sets sCurrentSelectSlot, and equipRune writes the chosen rune
 * into the selected skill slot's saved key. After that it redraws through resetDisplay.
 * gCurrentSelectClass decides which saved keys every read and write touches, so it must be set
 * before any display call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class panel_rune_list_ctl : MonoBehaviour {
	public ui_rune_equip_btn[] runeEquipBtns;
	public ui_rune_list_slot[] runeSlotBtns;

	public Text text_runeName;
	public Text text_runeDescription;
	public Text text_runeChi;
	public Text text_runeCooldown;

	public Transform text_equipmark01;
	public Transform text_equipmark02;
	public Transform text_equipmark03;

	public Transform img_skillSelectRect;
	public Transform img_slotSelectRect;

	public GS.CHAR_CLASS gCurrentSelectClass;
	public int gCurrentSelectSkill;
	public ui_rune_list_slot sCurrentSelectSlot;

	public GameObject obj_btn_equip;

	/// <summary>
	/// Offset into the selectable rune list of the first grid slot shown, reused by resetDisplay
	/// after an equip.
	/// </summary>
	private int gPageIndex;
	// Use this for initialization
	void Start () {
	}

	public void initDisplay(){
		setupDisplay(0);
	}
	/// <summary>
	/// Redraws the same page and refreshes the three equip buttons so a swap shows in both places.
	/// </summary>
	public void resetDisplay(){
		setupDisplay(gPageIndex);

		runeEquipBtns[0].setupRuneDisplay(getSkillSlot(1));
		runeEquipBtns[1].setupRuneDisplay(getSkillSlot(2));
		runeEquipBtns[2].setupRuneDisplay(getSkillSlot(3));
	}


	/// <summary>
	/// The page is an offset, not a page number: slot i shows selectableRunes[page+i]. With 10
	/// runes, 6 slots and page 6, slots 0 to 3 show runes 6 to 9 and slots 4 and 5 stay hidden.
	/// Owned runes get the enabled sprite. Each shown slot records which skill slot holds its rune
	/// (0 for none), which equipRune uses for swaps.
	/// </summary>
	public void setupDisplay(int page){
		gPageIndex = page;
		List<int> RuneSelectList = GS.getIntList( GS.DB_INTARY_OWNED_RUNES );
		model_rune.RuneID[] selectableRunes = model_rune.availableRunes();
		disableAllRuneSlotBtns();
		text_equipmark01.gameObject.SetActive(false);	// a mark shows again only on a slot of a rune this class equips
		text_equipmark02.gameObject.SetActive(false);
		text_equipmark03.gameObject.SetActive(false);
		for ( int i=0; i<runeSlotBtns.Length; i++){
			if ( page+i >= selectableRunes.Length ) {break;}
			runeSlotBtns[i].gameObject.SetActive(true);
			model_rune.RuneID rID = selectableRunes[page+i];
			if (RuneSelectList.Contains( (int) rID ) ){
				runeSlotBtns[i].setupRuneDisplay( rID, true );
			}else{
				runeSlotBtns[i].setupRuneDisplay( rID, false );
			}

			if ( rID == getSkillSlot(1)){
				text_equipmark01.gameObject.SetActive(true);
				// The mark is parented to the slot so it follows that slot's position in the grid.
				model_GV.resetParent( text_equipmark01, runeSlotBtns[i].transform );
				runeSlotBtns[i].gIamEquippedBySkill = 1;
			}else if	( rID == getSkillSlot(2)){
				text_equipmark02.gameObject.SetActive(true);
				model_GV.resetParent( text_equipmark02, runeSlotBtns[i].transform );
				runeSlotBtns[i].gIamEquippedBySkill = 2;
			}else if	( rID == getSkillSlot(3)){
				text_equipmark03.gameObject.SetActive(true);
				model_GV.resetParent( text_equipmark03, runeSlotBtns[i].transform );
				runeSlotBtns[i].gIamEquippedBySkill = 3;
			}else{
				runeSlotBtns[i].gIamEquippedBySkill = 0;
			}
		}
	}

	private void disableAllRuneSlotBtns(){
		for ( int i=0; i<runeSlotBtns.Length; i++){
			runeSlotBtns[i].gameObject.SetActive(false);
		}
	}

	// class select button
	public void setClassFighter(){
		gCurrentSelectClass = GS.CHAR_CLASS.CLASS_FIGHTER;
		setClass();
	}
	public void setClassShaman(){
		gCurrentSelectClass = GS.CHAR_CLASS.CLASS_SHAMAN;
		setClass();
	}
	public void setClassWizard(){
		gCurrentSelectClass = GS.CHAR_CLASS.CLASS_WIZARD;
		setClass();
	}

	/// <summary>
	/// initDisplay goes back to page 0, because the page offset from the previous class no longer
	/// applies.
	/// </summary>
	private void setClass(){
		initDisplay();

		runeEquipBtns[0].setupRuneDisplay(getSkillSlot(1));
		runeEquipBtns[1].setupRuneDisplay(getSkillSlot(2));
		runeEquipBtns[2].setupRuneDisplay(getSkillSlot(3));

		runeEquipBtns[0].selectMe();

	}

	// skill put on
	public void equipRune(){
		if ( sCurrentSelectSlot != null ) {
			if ( sCurrentSelectSlot.myRID == getSkillSlot(gCurrentSelectSkill) ) { return ;}
			if ( sCurrentSelectSlot.gIamEquippedBySkill != 0 ){	// this runn is already in use
				setSkillSlot( getSkillSlot(gCurrentSelectSkill), sCurrentSelectSlot.gIamEquippedBySkill );
				setSkillSlot( sCurrentSelectSlot.myRID, gCurrentSelectSkill );	
			}else{	//empty slot
				setSkillSlot( sCurrentSelectSlot.myRID, gCurrentSelectSkill );	
			}
			resetDisplay();
		}
	}

	/// <summary>
	/// slot is 1-based, matching mySlotNumber on the equip buttons. Only the first grid slot
	/// showing the same rune is selected. If that rune is not on the current page, or the slot's
	/// rune is not owned, the grid selection stays as it was.
	/// </summary>
	public void setSelectedSkill(int slot){
		gCurrentSelectSkill = slot;

		model_rune.RuneID rID = runeEquipBtns[slot-1].myRID;
		for ( int i=0; i<runeSlotBtns.Length; i++){
			if ( runeSlotBtns[i].myRID == rID ){
				runeSlotBtns[i].selectMe(true);
				break;
			}
		}
	}





	private model_rune.RuneID getSkillSlot(int slot){
		return model_GV.getSkillSlot(slot, gCurrentSelectClass);
	}
	/// <summary>
	/// Maps class and slot 1 to 3 to that class's saved key. Any other slot, or a class outside
	/// these three, writes nothing.
	/// </summary>
	public void setSkillSlot(model_rune.RuneID rID, int slot){
		if ( gCurrentSelectClass == GS.CHAR_CLASS.CLASS_FIGHTER ){
			switch ( slot ){
			case 1:
				GS.saveInt( (int)rID, GS.DB_INT_FIGHTER_SKILL01);
				break;
			case 2:
				GS.saveInt( (int)rID, GS.DB_INT_FIGHTER_SKILL02);
				break;
			case 3:
				GS.saveInt( (int)rID, GS.DB_INT_FIGHTER_SKILL03);
				break;
			}
			return;
		}
		if ( gCurrentSelectClass == GS.CHAR_CLASS.CLASS_SHAMAN ){
			switch ( slot ){
			case 1:
				GS.saveInt( (int)rID, GS.DB_INT_SHAMAN_SKILL01);
				break;
			case 2:
				GS.saveInt( (int)rID, GS.DB_INT_SHAMAN_SKILL02);
				break;
			case 3:
				GS.saveInt( (int)rID, GS.DB_INT_SHAMAN_SKILL03);
				break;
			}
			return;
		}
		if ( gCurrentSelectClass == GS.CHAR_CLASS.CLASS_WIZARD ){
			switch ( slot ){
			case 1:
				GS.saveInt( (int)rID, GS.DB_INT_WIZARD_SKILL01);
				break;
			case 2:
				GS.saveInt( (int)rID, GS.DB_INT_WIZARD_SKILL02);
				break;
			case 3:
				GS.saveInt( (int)rID, GS.DB_INT_WIZARD_SKILL03);
				break;
			}
			return;
		}
	}


}

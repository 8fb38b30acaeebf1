/*
 * One grid slot of the rune screen. setupRuneDisplay gives it a rune and marks it enabled only if
 * the player owns it. Clicking an owned slot makes it the panel's current slot, shows the equip
 * button and fills the name, description, chi and cooldown texts. Clicks on unowned slots do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using I2.Loc;

public class ui_rune_list_slot : MonoBehaviour, IPointerClickHandler {

	public panel_rune_list_ctl myPanelCTL;

	[HideInInspector]
	public model_rune.RuneID myRID;

	public int mySlotNumber;	// 1,2,3 slot
	/// <summary>
	/// Set by panel_rune_list_ctl.setupDisplay each time the page is drawn.
	/// </summary>
	public int gIamEquippedBySkill;		// 0: empty 1: equippedBySkill1, 2:xxx, 3:xxx

	private model_rune myRune;
	private bool bIamEnabled;

	public void setupRuneDisplay (model_rune.RuneID rID, bool haveRune) {
		Image myImage = transform.GetComponent<Image>();
		myRune = model_rune.getRuneByID( rID , myPanelCTL.gCurrentSelectClass);

   		myRID = rID;
   		bIamEnabled = haveRune;
		if (haveRune) {
			myImage.sprite = model_GV.loadRuneSprite(rID, model_GV.RUNE_IMAGE_TYPE.ri_Enable);
		}else{
			myImage.sprite = model_GV.loadRuneSprite(rID, model_GV.RUNE_IMAGE_TYPE.ri_Disable);
		}
	}

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData){
		selectMe(false);
	}

	public void selectMe(bool bySkillBtn){

		if (bIamEnabled == false) {return;}

		if ( bIamEnabled){
			myPanelCTL.obj_btn_equip.SetActive(true);
		}else{
			myPanelCTL.obj_btn_equip.SetActive(false);
		}

		model_GV.resetParent(myPanelCTL.img_slotSelectRect, this.transform);
		myPanelCTL.img_slotSelectRect.gameObject.SetActive(true);


		myPanelCTL.sCurrentSelectSlot = this;

		myPanelCTL.text_runeName.text = myRune.LocalizationName;
		myPanelCTL.text_runeDescription.text = myRune.LocalizationDescription;

		string varName = ScriptLocalization.Get("RUNE_VAR_CHI") + ":";

		// With extra chi the text shows the total and then the extra, e.g. Chi 3 and AdditionalChi
		// 2 give "label:5(+2)". Otherwise only the base value shows.
		if ( myRune.AdditionalChi > 0) {
			myPanelCTL.text_runeChi.text = varName + (myRune.Chi + myRune.AdditionalChi).ToString() + "(+" + myRune.AdditionalChi + ")" ;
		}else{
			myPanelCTL.text_runeChi.text = varName + myRune.Chi.ToString();
		}

		varName = ScriptLocalization.Get("RUNE_VAR_COOLDOWN") + ":";

		if ( myRune.AdditionalCooldown > 0){
			myPanelCTL.text_runeCooldown.text = varName + (myRune.Cooldown + myRune.AdditionalCooldown) + "(+" + myRune.AdditionalCooldown + ")";
		}else{
			myPanelCTL.text_runeCooldown.text = varName + myRune.Cooldown;
		}

	}




}

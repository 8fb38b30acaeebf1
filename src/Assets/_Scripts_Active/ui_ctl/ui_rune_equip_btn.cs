/*
 * Shows the rune in one of the three skill slots of the rune screen. A click moves the skill
 * highlight onto this button and has the panel select the grid slot holding the same rune.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ui_rune_equip_btn : MonoBehaviour, IPointerClickHandler {

	public panel_rune_list_ctl myPanelCTL;

	[HideInInspector]
	public model_rune.RuneID myRID;

	public int mySlotNumber;	// 1,2,3 slot

	private model_rune myRune;

	public void setupRuneDisplay (model_rune.RuneID rID) {
		Image myImage = transform.GetComponent<Image>();
		myRune = model_rune.getRuneByID( rID , myPanelCTL.gCurrentSelectClass);

   		// myRID is what setSelectedSkill compares against the grid slots.
   		myRID = rID;

		myImage.sprite = model_GV.loadRuneSprite(rID, model_GV.RUNE_IMAGE_TYPE.ri_Enable);	// all enable
	}

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData){
		selectMe();
	}

	public void selectMe(){
		myPanelCTL.img_skillSelectRect.gameObject.SetActive(true);

		model_GV.resetParent(myPanelCTL.img_skillSelectRect, this.transform);

		myPanelCTL.setSelectedSkill(mySlotNumber);
	}



}

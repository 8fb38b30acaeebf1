/*
 * Handles one monster-skin slot in the skin screen. A click on an interactable slot passes its ID,
 * sprite, button sprite states, transform, slot flag and equip slot number to the shared
 * monsterSkinCTL. For slot items, updateDisplay syncs the look with saved ownership, or with the
 * all-skins test flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class mon_slot_btn : MonoBehaviour, IPointerClickHandler {
	public monsterSkinCTL skinCTL;
	public model_monster.mID myID;
	public int myEquipSlotNumber;
	public bool isSlotItem = true;

	/// <summary>
	/// Pointer clicks go through onClick, so the pointer path and any direct onClick call share one
	/// interactable check.
	/// </summary>
	void IPointerClickHandler.OnPointerClick(PointerEventData eventData) {
		onClick();
	}

	public void onClick() {
		// A slot with no Button component counts as clickable; only a present but non-interactable
		// Button stops the selection.
		if( GetComponent<UnityEngine.UI.Button>() != null ) {
			if( ! GetComponent<UnityEngine.UI.Button>().interactable ) {
				return;
			}
		}

		// When there is no Button, an empty SpriteState is sent in place of the button's swap
		// sprites.
		skinCTL.setSelectedMonster(
			myID
			, GetComponent<UnityEngine.UI.Image>().sprite
			, GetComponent<UnityEngine.UI.Button>() != null ? this.transform.GetComponent<UnityEngine.UI.Button>().spriteState : new UnityEngine.UI.SpriteState()		// 要傳遞按鈕狀態換圖(Disable/Normal/Highlight)用
			, this.transform
			, isSlotItem
			, myEquipSlotNumber
		);
	}

	// isSlotItem = true ( monster sainpit detail ) need to sync unlock status
	public void updateDisplay() {
		// Non-slot items keep whatever look they were given and skip the ownership check.
		if( ! isSlotItem ) {
			return;
		}

		List<int> owned_monster_list = GS.getIntList( GS.DB_INTARY_OWNED_MONSTER_SKIN );
		bool isOwned = false;

		if( owned_monster_list.Contains( (int)myID )
			|| GS.getBool( GS.DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERSKIN ) ) {

			isOwned = true;
		}

		// Locked slots are made non-interactable and blackened, so onClick returns early for them.
		if( isOwned ) {
			GetComponent<UnityEngine.UI.Button>().interactable = true;
			GetComponent<UnityEngine.UI.Image>().color = Color.white;
		} else {
			GetComponent<UnityEngine.UI.Button>().interactable = false;
			GetComponent<UnityEngine.UI.Image>().color = Color.black;
		}
	}

}

/*
 * Drives the monster book's five category tabs. setupDisplay fills each scroll view's list from
 * Monster's category lists. It lights a tab's NEW label when any of its monsters is in the saved
 * new list. Choosing a tab raises its button, shows only its scroll view and sets currentMonList,
 * which panel_MonBookDetail pages through.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;



public class panel_MonBook_CTL : MonoBehaviour {

	public Transform[] monTypeSheetBtns;

	public monsterBookScrollController[] scrollViewArray;
	public List<Monster> currentMonList;
	public monsterBookScrollController currentScrollView;

	public UnityEngine.UI.Text[] labelNewArray;

	int currentSheet;

	// Use this for initialization
	public void setupDisplay () {
		// Monster's category lists must be built before they are handed to the scroll views below.
		Monster.initMonArray();

		scrollViewArray[0].myList = Monster.mon_beast;
		scrollViewArray[1].myList = Monster.mon_magic_creature;
		scrollViewArray[2].myList = Monster.mon_undead;
		scrollViewArray[3].myList = Monster.mon_humanoid;
		scrollViewArray[4].myList = Monster.mon_demon;



		List<int> newStoryList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );
		// Only the current sheet's label is cleared here; the loop below only turns labels on.
		labelNewArray[currentSheet].enabled = false;
		// The bound i<=4 needs at least five entries in both scrollViewArray and labelNewArray.
		for( int i=0; i<=4; i++ ) {
			List<Monster> currentList = scrollViewArray[i].myList;
			foreach( Monster mon_story in currentList ) {
				if( newStoryList.Contains( (int)mon_story.ID ) ) {
					labelNewArray[i].enabled = true;
					break;
				}
			}
		}

	}

	public void sheet_Beast() {
		btn_Sheet( 0 );
	}

	public void sheet_Magic() {
		btn_Sheet( 1 );
	}

	public void sheet_Undead() {
		btn_Sheet( 2 );
	}

	public void sheet_Humanoid() {
		btn_Sheet( 3 );
	}

	public void sheet_Demon() {
		btn_Sheet( 4 );
	}

	void btn_Sheet( int n) {
		foreach (Transform t in monTypeSheetBtns) {
			t.localPosition = Vector3.zero;
		}
		// The chosen tab is raised 40 units; all other tabs were reset to zero just above.
		monTypeSheetBtns[n].localPosition = new Vector2(0, 40.0f);

		foreach ( monsterBookScrollController sv in scrollViewArray) {
			sv.gameObject.SetActive(false);
		}

		currentSheet = n;
		// currentMonList is the same list object as the scroll view's myList, not a copy.
		currentMonList = scrollViewArray[n].myList;
		currentScrollView = scrollViewArray[n];
		scrollViewArray[n].gameObject.SetActive(true);
	}

	/// <summary>
	/// Rechecks only the current sheet's label against the saved new list; other tabs keep their
	/// state.
	/// </summary>
	public void updateSheetNewDisplay() {
		List<int> newStoryList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );
		labelNewArray[currentSheet].enabled = false;
		foreach( Monster mon_story in currentMonList ) {
			if( newStoryList.Contains( (int)mon_story.ID ) ) {
				labelNewArray[currentSheet].enabled = true;
				break;
			}
		}

	}
}

/*
 * Shows one monster-book entry from the list currently selected in panel_MonBook_CTL. Paging wraps
 * around and passes over entries whose story and image are both unowned. Each shown entry has its
 * ID removed from the saved "new" list. refreshScrollListDisplay then asks the book controller to
 * recompute the tab's NEW label from that list.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;



public class panel_MonBookDetail : MonoBehaviour {
	// UI Needs
	public UnityEngine.UI.Text text_name;
	public UnityEngine.UI.Text text_speak;
	public UnityEngine.UI.Text text_description;

	public UnityEngine.UI.Image image_noimg;
	public UnityEngine.UI.Image image_default;
	public UnityEngine.UI.Image image_portrait;

	public panel_MonBook_CTL monbookCTL;
	public ui_close_button myCloseBtn;

	int gIdx;

	///////////

	// Use this for initialization
	public void setupMonsterDetailDisplay ( int n ) {
		// n is the 1-based cell number and gIdx is 0-based; cell No.003 gives gIdx 2.
		gIdx = n - 1;

		displayCurrentPage();
		myCloseBtn.registerMe();
	}
	
	public void previousPage() {
		gIdx--;
		// Stepping back from the first entry wraps to the last; with 5 entries, gIdx -1 becomes 4.
		if( gIdx < 0 ) {
			gIdx = monbookCTL.currentMonList.Count - 1;
		}

		// Entries with neither story nor image are skipped by recursing one more step in the same
		// direction.
		if( ! monbookCTL.currentMonList[gIdx].bOwnThisStory
			&& ! monbookCTL.currentMonList[gIdx].bOwnThisImage
			) {
			previousPage();
		} else {
			displayCurrentPage();
		}
	}

	public void nextPage() {
		gIdx++;
		// Stepping past the last entry wraps to index 0.
		if( gIdx >  monbookCTL.currentMonList.Count - 1 ) {
			gIdx = 0;
		}

		if( ! monbookCTL.currentMonList[gIdx].bOwnThisStory
			&& ! monbookCTL.currentMonList[gIdx].bOwnThisImage
			) {
			nextPage();
		} else {
			displayCurrentPage();
		}
	}

	void displayCurrentPage() {
		Monster mon = monbookCTL.currentMonList[gIdx];

		string mID = mon.keyname;
		string gName = I2.Loc.ScriptLocalization.Get( mID );
		text_name.text = gName;

		// The name is always shown, but the description needs the story; its key is the monster
		// key plus "_D".
		if( mon.bOwnThisStory ) {
			string gDescription = I2.Loc.ScriptLocalization.Get( mID + "_D" );
			text_description.text = gDescription;
		} else {
			text_description.text = "???";
		}
			

		// There are three image states: no image exists (the placeholder object is shown), image
		// owned (the portrait is loaded), or image not owned (the default image is shown).
		if( ! mon.bHasImage ) {
			image_noimg.gameObject.SetActive(true);
			image_default.enabled = false;
			image_portrait.enabled = false;
			text_speak.text = string.Empty;
		} else {
			if( mon.bOwnThisImage ) {
				image_noimg.gameObject.SetActive(false);
				image_default.enabled = false;
				image_portrait.enabled = false;

				string gpath = GS.getMonsterImage( mon );
				// Resources.Load gives null when nothing is found at the path, which leaves the
				// portrait with no sprite.
				Sprite load_image = (Sprite)Resources.Load( gpath, typeof(Sprite));

				image_portrait.enabled = true;
				image_portrait.sprite = load_image;
				text_speak.text = "\"" + mon.speakWord + "\"";
			} else {
				image_noimg.gameObject.SetActive(false);
				image_default.enabled = true;
				image_portrait.enabled = false;
				text_speak.text = string.Empty;
			}
		}

		// The panel is activated only after its texts and images are set.
		this.transform.gameObject.SetActive(true);

		// 查看後取消NEW
		List<int> newStoryList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );
		// The list is saved only when the ID was actually in it, so re-viewing an entry causes no
		// write.
		if( newStoryList.Contains( (int)mon.ID ) ) {
			newStoryList.Remove( (int)mon.ID ); 
			GS.saveIntList( newStoryList, GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );
		}


	}


	/// <summary>
	/// Tab NEW labels don't react to changes made here until this is called.
	/// </summary>
	public void refreshScrollListDisplay() {
		monbookCTL.updateSheetNewDisplay();
	}






}

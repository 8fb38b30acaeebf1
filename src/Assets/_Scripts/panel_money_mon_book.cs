/*
 * Builds and shows the monster-book list on a reusable scroller. monsterBookScrollController turns
 * its myList into monsterBookItem entries holding a localized name, a 1-based number, an unlocked
 * flag and a new flag, then assigns them to CellData. monsterBookCell shows one item, hides the
 * name and disables the button when locked, and opens the detail window by number when clicked.
 * refreshDisplay rebuilds the data and applies the saved new list to the existing cells.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using I2.Loc;

namespace ReuseScroller
{
	public class monsterBookCell : BaseCell<monsterBookItem>, IPointerClickHandler {
		public UnityEngine.UI.Text label_name;	
		public UnityEngine.UI.Text label_no;	
		public UnityEngine.UI.Text label_new;	
		public int myNumber;
		public panel_MonBookDetail myDetailWindow;
		public Monster.MonsterList myMID;
		bool bIamEnabled = false;
		monsterBookItem myItem;
		/// <summary>
		/// Every label and flag is set again here, because a cell may still hold the previous
		/// item's state.
		/// </summary>
		public override void UpdateContent (monsterBookItem item) {
			myItem = item;
			label_name.text = item.name;
			// "D3" pads to three digits, so 7 becomes "No.007"; 1234 stays "No.1234".
			label_no.text = "No." + item.number.ToString("D3");
			myNumber = item.number;
			myDetailWindow = item.detailWindow;
			myMID = item.myMon.ID;

			label_new.enabled = false;
			// bOwnThisStory is set from story OR image ownership, or the test flag, so an entry
			// with only its image owned still unlocks the cell.
			if( item.bOwnThisStory ) {
				label_name.text = item.name;
				bIamEnabled = true;
				GetComponent<UnityEngine.UI.Button>().interactable = true;
				if( item.bIsNew ) {
					label_new.enabled = true;
				}
			} else {
				label_name.text = "???";
				bIamEnabled = false;
				GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
		}

		/// <summary>
		/// Sets both the stored item and the label, so the new flag stays the same when the item is
		/// shown again.
		/// </summary>
		public void refreshContent(List<int> newList) {
			label_new.enabled = false;
			if( newList.Contains((int)myMID) ) {
				myItem.bIsNew = true;
				label_new.enabled = true;
			} else {
				myItem.bIsNew = false;
				label_new.enabled = false;
			}
		}
		
		public void OnPointerClick(PointerEventData eventData) {
			// IPointerClickHandler fires even when the Button is not interactable, so this flag is
			// what blocks locked cells.
			if( bIamEnabled ) {
				myDetailWindow.setupMonsterDetailDisplay( myNumber );
				// Only the local NEW state is cleared here; the saved list is updated when the
				// detail window shows the entry.
				myItem.bIsNew = false;
				label_new.enabled = false;
			}
		}
	}
}

public class monsterBookScrollController : ReuseScroller.BaseController<ReuseScroller.monsterBookItem>
{
	public List<Monster> myList;
	public panel_MonBookDetail myDetailWindow;
	/// <summary>
	/// Kept after setupCellData so refreshDisplay can pass the same list to the cells.
	/// </summary>
	List<int> newStoryList;

	protected override void Start()
	{
		base.Start();
		setupCellData();
	}

	public void setupCellData() {
		List<ReuseScroller.monsterBookItem> data = new List<ReuseScroller.monsterBookItem>();

		List<int> storyList = GS.getIntList( GS.DB_INTARY_OWNED_MONSTERBOOK_STORY );
		List<int> imageList = GS.getIntList( GS.DB_INTARY_OWNED_MONSTERBOOK_IMAGE );
		newStoryList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );

		// Cell numbers are i + 1, which the detail window maps back to index i.
		for (int i = 0; i < myList.Count; i++) {
			bool has = false;
			bool hasNew = false;

			// 如果剛好有持有任一一種資料，就開啟欄位
			if( storyList.Contains( (int)myList[i].ID )
				|| imageList.Contains( (int)myList[i].ID )
				|| GS.getBool( GS.DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERBOOK ) 
				) {

				has = true;
			}

			if( newStoryList.Contains( (int)myList[i].ID ) ) {
				hasNew = true;
			}

			ReuseScroller.monsterBookItem item = new ReuseScroller.monsterBookItem();
			string nameID = myList[i].keyname;
			string gName = I2.Loc.ScriptLocalization.Get( nameID );
			item.name = gName;

			item.myMon = myList[i];
			item.number = i + 1;
			item.detailWindow = myDetailWindow;
			item.bOwnThisStory = has;
			item.bIsNew = hasNew;
			data.Add(item);
		}
		CellData = data;
	}

	public void refreshDisplay() {
		setupCellData();

		foreach( ReuseScroller.BaseCell<ReuseScroller.monsterBookItem> cell in cells ) {
            // Each cell object must also carry a monsterBookCell component, or t_cell is null.
            var t_cell = cell.GetComponent<ReuseScroller.monsterBookCell> ();
			t_cell.refreshContent( newStoryList );
		}
	}
}

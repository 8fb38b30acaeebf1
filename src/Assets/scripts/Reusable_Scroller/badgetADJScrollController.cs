/*
 * Builds the badge scroller's item list from the saved list of owned badges. refreshDisplay
 * re-checks the selection mark on each cell the base controller holds.
 */
using System.Collections.Generic;
using ReuseScroller;
using UnityEngine;

public class badgetADJScrollController : BaseController<badgetADJItem>
{
	public panel_Badget_CTL badgetCTL;

	protected override void Start()
	{
		base.Start();
		
		setupCellData();
	}
	
	
	public void setupCellData()
	{
		List<badgetADJItem> tempList = new List<badgetADJItem>();
		
		List<int> ownedBadgets = GS.getIntList(GS.DB_INTARY_OWNED_BADGET_ADJ);
		// Makes one item per number from 1 to MAX_BADGET_ADJ_NUMBER inclusive. The test flag marks
		// every item as owned.
		for (int i = 1; i <= panel_Badget_CTL.MAX_BADGET_ADJ_NUMBER; i++)
		{
			bool hadBadget = false;
			if (ownedBadgets.Contains(i) || GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_ADJ_BADGET))
			{
				hadBadget = true;
			}
			tempList.Add(new badgetADJItem()
			             {
				             number = i,
				             bOwnThisBadget = hadBadget,
				             myBadgetCTL = badgetCTL,
			             });
		}
		
		CellData = tempList;
	}

	public void refreshDisplay()
	{
		foreach (BaseCell<badgetADJItem> c in cells)
		{

			c.GetComponent<badgetADJCell>().updateSelectIndicatorDisplay();
		}
	}


}

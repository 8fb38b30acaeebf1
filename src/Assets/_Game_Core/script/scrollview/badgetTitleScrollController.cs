/*
 * Builds the list data for the title badge scroller and asks every shown cell to redraw its
 * selection marker.
 */
using UnityEngine;
using System.Collections.Generic;
using ReuseScroller;
using I2.Loc;

public class badgetTitleScrollController : BaseController<badgetTitleItem>
{
    public panel_Badget_CTL badgetCTL;



    protected override void Start()
    {
        base.Start();
        setupCellData();
    }

    public void setupCellData()
    {
        List<badgetTitleItem> items = new List<badgetTitleItem>();

        List<int> ownedList = GS.getIntList(GS.DB_INTARY_OWNED_BADGET_TITLE);

        // Numbers run from 1 to MAX_BADGET_TITLE_NUMBER inclusive, which matches the 1-based
        // sprite lookup in badgetTitleCell.
        for (int i = 1; i <= panel_Badget_CTL.MAX_BADGET_TITLE_NUMBER; i++)
        {
            bool bOwnThisBadget = false;
            // The test flag marks every title as owned, whatever the saved list holds.
            if (ownedList.Contains(i) || GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_TITLE_BADGET))
                bOwnThisBadget = true;

            badgetTitleItem item = new badgetTitleItem()
            {
                number = i,
                bOwnThisBadget = bOwnThisBadget,
                myBadgetCTL =this.badgetCTL
            };

            items.Add(item);

        }

        CellData = items;
    }

    public void refreshDisplay()
    {
        foreach(var oCell in cells)
        {
            // Each entry in cells must carry a badgetTitleCell component.
            oCell.GetComponent<badgetTitleCell>().updateSelectIndicatorDisplay();
        }
    }
}

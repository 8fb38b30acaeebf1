/*
 * Builds the cell data for the world story list. For each entry of myList it checks the owned and
 * new ID lists read with GS.getIntList, creates a worldStoryItem and passes the whole list to the
 * base controller through CellData. refreshDisplay rebuilds that data and then hands the new-ID
 * list it just read to every existing cell, so their new labels follow the latest read.
 */
using UnityEngine;
using ReuseScroller;
using System.Collections.Generic;

public class worldStoryScrollController : BaseController<worldStoryItem> {

    public List<WorldStory> myList;

    public panel_WorldStoryDetail myDetailWindow;

    //所属物語が新規であるかどうか、このcontrollerでもrefreshしないといけない
    private List<int> newStoryList;

    protected override void Start() {
        base.Start();
        setupCellData();
    }

    public void setupCellData() {
        List<worldStoryItem> newItems = new List<worldStoryItem>();

        List<int> storyList = GS.getIntList(GS.DB_INTARY_OWNED_WORLDSTORY);
        //他の物語を読んだら、このセル情報もアップデートしないと、collectionに入る
        newStoryList = GS.getIntList(GS.DB_INTARY_OWNED_NEW_WORLDSTORY);

        for (int i = 0; i < myList.Count; i++) {
            bool ownStory = false;
            bool isNew = false;
            // A story counts as owned if its ID is in the owned list or the all-stories test flag
            // is true.
            if (storyList.Contains((int)myList[i].ID) || GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_STORY)) {
                ownStory = true;
            }
            if (newStoryList.Contains((int)myList[i].ID)) {
                isNew = true;
            }

            // number is one-based; the detail window subtracts 1 to get the list index back.
            newItems.Add(new worldStoryItem() {
                storyTitle = myList[i].title,
                storyID = myList[i].ID,
                storyContent = myList[i].content,
                number = i + 1,
                detailWindow = myDetailWindow,
                bOwnThisStory = ownStory,
                bIsNew = isNew
            });
        }
        CellData = newItems;
    }

    public void refreshDisplay() {
        //refresh cell list
        setupCellData();
        //合わせて、各セルのNewラベル表示をリフレッシュ
        foreach (BaseCell<worldStoryItem> cell in cells) {
            cell.GetComponent<worldStoryCell>().refreshContent(newStoryList);
        }
    }
}

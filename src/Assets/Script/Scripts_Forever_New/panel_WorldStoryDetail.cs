using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class panel_WorldStoryDetail : MonoBehaviour {
    public Text text_name;
    public Text text_description;

    public panel_WorldStory_CTL storyCTL;

    public ui_close_button myCloseBtn;

    private int gIdx;

    /// <summary>
    /// n is the one-based number shown on the story cell, so it becomes a zero-based index into
    /// storyCTL.currentStoryList.
    /// </summary>
    public void setupStoryDetailDisplay(int n) {
        gIdx = (n - 1);
        //here, wanna display current story item
        //I think n = idx +1
        //current story list: global valuable variant
        displayCurrentPage();
        myCloseBtn.registerMe();
    }

    /// <summary>
    /// Steps back, wrapping from the first story to the last, and recurses past stories not owned;
    /// the list must hold at least one owned story.
    /// </summary>
    public void previousPage() {
        gIdx--;
        if (gIdx < 0) {
            gIdx = storyCTL.currentStoryList.Count - 1;
        }

        if (!storyCTL.currentStoryList[gIdx].bOwnThisStory) {
            previousPage();
            return;
        }
        displayCurrentPage();
    }

    public void nextPage() {
        gIdx++;
        if (gIdx > (storyCTL.currentStoryList.Count - 1)) {
            gIdx = 0;
        }
        if (!storyCTL.currentStoryList[gIdx].bOwnThisStory) {
            nextPage();
            return;
        }
        displayCurrentPage();
    }

    private void displayCurrentPage() {
        WorldStory story = storyCTL.currentStoryList[gIdx];
        string title = story.title;
        string desc = story.content;
        //set Text
        text_name.text = title;
        text_description.text = desc;
        transform.gameObject.SetActive(true);

        //If I was new, I was now older...
        //Delete New Check from Save
        List<int> newList = GS.getIntList(GS.DB_INTARY_OWNED_NEW_WORLDSTORY);
        if (newList.Contains((int)story.ID)) {
            //I am lost my newbe.
            //delete me from newlist
            newList.Remove((int)story.ID);
            GS.saveIntList(newList, GS.DB_INTARY_OWNED_NEW_WORLDSTORY);
        }
    }

    public void refreshScrollListDisplay() {
        //refresh storyCTL
        storyCTL.updateSheetNewDisplay();
    }
}

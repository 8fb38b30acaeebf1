using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ReuseScroller;


public class panel_WorldStory_CTL : MonoBehaviour {
    public Transform[] storyTypeSheetBtns;
    public worldStoryScrollController[] scrollViewArray;

    public List<WorldStory> currentStoryList;
    public worldStoryScrollController currentScrollView;

    public Text[] labelNewArray;

    private int currentSheet;

    /// <summary>
    /// Slots 0 to 4 must line up across scrollViewArray, labelNewArray and the sheet buttons. A
    /// sheet's new label turns on when any of its stories is in the saved new list.
    /// </summary>
    public void setupDisplay() {
        WorldStory.initStoryArray();
        //setup story list
        scrollViewArray[0].myList = WorldStory.story_god;
        scrollViewArray[1].myList = WorldStory.story_geography;
        scrollViewArray[2].myList = WorldStory.story_race;
        scrollViewArray[3].myList = WorldStory.story_legend;
        scrollViewArray[4].myList = WorldStory.story_travel;

        //--check new story enable---
        List<int> newList = GS.getIntList(GS.DB_INTARY_OWNED_NEW_WORLDSTORY);
        //set default at 神
        labelNewArray[currentSheet].enabled = false;
        // Only the current sheet's label is cleared first; this loop only ever turns labels on.
        for (int i = 0; i <= 4; i++) {//もし、第i個シートに、要素jは新規なら＝true
            List<WorldStory> list = scrollViewArray[i].myList;
            foreach (WorldStory st in list) {
                //新規ストーリーの存在確認
                if (newList.Contains((int)st.ID)) {
                    //find new story. enable
                    labelNewArray[i].enabled = true;
                    break;
                }
            }
        }
    }

    //first = selected
    public void sheet_God() {
        btn_Sheet(0);
    }

    public void sheet_Geography() {
        btn_Sheet(1);
    }

    public void sheet_Race() {
        btn_Sheet(2);
    }

    public void sheet_Legend() {
        btn_Sheet(3);
    }

    public void sheet_Travel() {
        btn_Sheet(4);
    }

    //switch sheet button
    private void btn_Sheet(int n) {
        // All tabs drop back to rest and the chosen one is raised 40 units; every scroll view is
        // hidden before the chosen one is shown.
        foreach (Transform t in storyTypeSheetBtns) {
            t.localPosition = Vector3.zero;
        }
        storyTypeSheetBtns[n].localPosition = new Vector2(0, 40);
        //body
        foreach (worldStoryScrollController scroll in scrollViewArray) {
            scroll.gameObject.SetActive(false);
        }
        currentSheet = n;
        //set current scroll view and stroy list
        currentStoryList = scrollViewArray[n].myList;
        currentScrollView = scrollViewArray[n];
        currentScrollView.gameObject.SetActive(true);
    }

    //detailview ウインドウが閉じたとき、シートに新規アイコンの表示についてのアップデート
    public void updateSheetNewDisplay() {
        //update dislay
        List<int> newList = GS.getIntList(GS.DB_INTARY_OWNED_NEW_WORLDSTORY);
        // Checks only the current sheet, whose list holds the story just read.
        labelNewArray[currentSheet].enabled = false;
        foreach (WorldStory st in currentStoryList) {
            //新規ストーリーの存在確認
            if (newList.Contains((int)st.ID)) {
                //find new story. enable
                labelNewArray[currentSheet].enabled = true;
                break;
            }
        }
    }
}

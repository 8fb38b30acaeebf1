/*
 * Scroll-list cell for one world story. UpdateContent fills it from a worldStoryItem: an owned
 * story shows its title and its new label (if flagged), while any other story shows "???" with its
 * Button made non-interactable. refreshContent resets the new label and the item's bIsNew from a
 * list of new story IDs. Clicking an owned cell opens the detail window at this cell's number and
 * clears the new mark on both the label and the shared item.
 */
using UnityEngine;
using UnityEngine.UI;
using ReuseScroller;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace ReuseScroller {
    public class worldStoryCell : BaseCell<worldStoryItem>, IPointerClickHandler {
        public Text label_name;
        public Text label_no;
        public Text label_new;

        public int myNumber;
        public panel_WorldStoryDetail myDetailWindow;
        private WorldStory.WorldStoryID myStoryID;

        private bool bIamEnabled;

        private worldStoryItem myItem;

        public override void UpdateContent(worldStoryItem item) {
            myItem = item;
            myStoryID = item.storyID;

            // Zero-padded to three digits, so number 7 shows as "No.007".
            label_no.text = "No." + item.number.ToString("D3");
            myNumber = item.number;
            myDetailWindow = item.detailWindow;
            label_new.enabled = false;
            if (item.bOwnThisStory) {
                label_name.text = item.storyTitle;
                bIamEnabled = true;
                GetComponent<Button>().interactable = true;
                if (item.bIsNew) {
                    label_new.enabled = true;
                }
            } else {
                label_name.text = "???";
                bIamEnabled = false;
                GetComponent<Button>().interactable = false;
            }
        }

        public void refreshContent(List<int> newList) {
            label_new.enabled = false;
            //在新要素表列
            if (newList.Contains((int)myStoryID)) {
                myItem.bIsNew = true;
                label_new.enabled = true;
            } else {
                myItem.bIsNew = false;
                label_new.enabled = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData) {
            // bIamEnabled mirrors ownership, so clicks on locked cells do nothing.
            if (bIamEnabled) {
                myDetailWindow.setupStoryDetailDisplay(myNumber);
                myItem.bIsNew = false;
                label_new.enabled = false;
            }
        }
    }
}

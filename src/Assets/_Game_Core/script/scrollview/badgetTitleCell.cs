/*
 * Displays one title badge in the scrolling list and lets the player pick it as the title suffix
 * of the current class. UpdateContent copies the item's number and its owning panel_Badget_CTL,
 * picks an icon, and lights the selection marker when the number equals the panel's gSuffixNumber.
 * It also locks badges the player does not own, and clicks on owned badges go to setSuffix on that
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using I2.Loc;
using ReuseScroller;

namespace ReuseScroller
{
public class badgetTitleCell : BaseCell<badgetTitleItem> , IPointerClickHandler
{
    public Text label_name;
    public Image image_badgetIcon;
    public Image mySelectIndicator;
    public int myNumber = 0;


    panel_Badget_CTL badgetCTL;
    bool bIamEnabled = false;
    badgetTitleItem myItem;

    public override void UpdateContent(badgetTitleItem item)
    {
        myNumber = item.number;

        badgetCTL = item.myBadgetCTL;
        // Item numbers start at 1, so number n shows sprite n-1; a number beyond the array, e.g.
        // 60 with 50 sprites, falls back to the last sprite.
        if (myNumber <= badgetCTL.spriteArray_title.Length)
        {
            image_badgetIcon.sprite = badgetCTL.spriteArray_title[myNumber-1];
        }
        else
        {
            image_badgetIcon.sprite = badgetCTL.spriteArray_title[badgetCTL.spriteArray_title.Length-1];
        }

        if (myNumber == badgetCTL.gSuffixNumber)
        {
            mySelectIndicator.enabled = true;
            // Registering this marker lets setSuffix turn it off when another title is picked.
            badgetCTL.oSelectTitleIndicator = mySelectIndicator;
        }
        else
        {
            mySelectIndicator.enabled = false;
        }

        if (item.bOwnThisBadget)
        {
            image_badgetIcon.color = Color.white;

            // The key is the number zero-padded to three digits, e.g. 7 gives TITLE_007.
            label_name.text = ScriptLocalization.Get("TITLE_"+(item.number).ToString("D3"));

            bIamEnabled = true;
            GetComponent<Button>().interactable = true;
        }
        else
        {
            // A locked badge stays black, shows ??? and cannot be clicked, so its placeholder text
            // never reaches setSuffix.
            image_badgetIcon.color = Color.black;

            label_name.text = "???";

            bIamEnabled = false;
            GetComponent<Button>().interactable = false;
        }
    }

    public void updateSelectIndicatorDisplay()
    {
        if (myNumber == badgetCTL.gSuffixNumber)
        {
            mySelectIndicator.enabled = true;
            badgetCTL.oSelectTitleIndicator = mySelectIndicator;
        }
        else
        {
            mySelectIndicator.enabled = false;
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if(bIamEnabled)
        onClick();
    }

    private void onClick()
    {
        if (!bIamEnabled)
            return;

        badgetCTL.setSuffix(mySelectIndicator, myNumber, label_name.text);
    }
}
}

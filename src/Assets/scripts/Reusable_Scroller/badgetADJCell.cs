/*
 * Renders one entry of the scrolling badge list and passes clicks to the shared panel_Badget_CTL.
 * UpdateContent picks the icon and shows the selection mark when the item's number equals the
 * controller's gPrefixNumber, storing that indicator in oSelectAdjIndicator. Unowned entries are
 * greyed out and locked. updateSelectIndicatorDisplay re-checks the mark after the selection
 * changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using I2.Loc;

namespace ReuseScroller
{
	public class badgetADJCell : BaseCell<badgetADJItem>, IPointerClickHandler
	{
		public Text label_name;
		public Image image_badgetIcon;
		public Image mySelectIndicator;
		public int myNumber;

		private panel_Badget_CTL badgetCTL;
		bool bIamEnabled = false;
		badgetADJItem myItem;

		public override void UpdateContent(badgetADJItem item)
		{
			myNumber = item.number;
			badgetCTL = item.myBadgetCTL;
			// Numbers are 1-based, so number 3 uses sprite index 2. Numbers past the array length
			// reuse the last sprite.
			if (myNumber <= badgetCTL.spriteArray_adj.Length)
			{
				image_badgetIcon.sprite = badgetCTL.spriteArray_adj[myNumber - 1];
			}
			else
			{
				image_badgetIcon.sprite = badgetCTL.spriteArray_adj[badgetCTL.spriteArray_adj.Length - 1];
			}

			if (myNumber == badgetCTL.gPrefixNumber)
			{
				mySelectIndicator.enabled = true;
				badgetCTL.oSelectAdjIndicator = mySelectIndicator;
			}
			else
			{
				mySelectIndicator.enabled = false;
			}


			// Unowned badges get a black icon, a placeholder name and a non-interactable Button.
			// bIamEnabled is false for them, so clicks are ignored.
			if (item.bOwnThisBadget)
			{
				image_badgetIcon.color = Color.white;
				label_name.text = ScriptLocalization.Get("ADJ_" + item.number.ToString("D3"));
				bIamEnabled = true;
				GetComponent<Button>().interactable = true;
			}
			else
			{
				image_badgetIcon.color = Color.black;
				label_name.text = "???";
				bIamEnabled = false;
				GetComponent<Button>().interactable = false;
			}
		}

		public void updateSelectIndicatorDisplay()
		{
			if (myNumber == badgetCTL.gPrefixNumber)
			{
				mySelectIndicator.enabled = true;
				badgetCTL.oSelectAdjIndicator = mySelectIndicator;
			}
			else
			{
				mySelectIndicator.enabled = false;
			}
		}
		
		public void OnPointerClick(PointerEventData eventData)
		{
			if (bIamEnabled)
			{
				onClick();
			}
		}

		void onClick()
		{
			if (!bIamEnabled)
			{
				return;
			}

			badgetCTL.setPrefix(mySelectIndicator, myNumber, label_name.text);

		}

	}
}

/*
 * One selectable background slot. A click shows its sprite through panel_Background_CTL and saves
 * its number as the background setting, unless the attached Button is non-interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class background_slot_btn : MonoBehaviour, IPointerClickHandler
{
	public panel_Background_CTL bgCTL;
	public Image mySprite;
	public int myBgNumber;
	
	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		onClick();
	}

	public void onClick()
	{
		if (this.GetComponent<Button>() != null && !this.GetComponent<Button>().interactable)
		{
			return;
		}
		bgCTL.setSelectBackground(this.transform, mySprite.sprite, myBgNumber);
		GS.saveInt(myBgNumber, GS.DB_INT_BACKGROUND_SETTING);

	}

	/// <summary>
	/// Reselects this slot when its number matches the saved setting, which rewrites that same
	/// value.
	/// </summary>
	public void updateDisplay(int dbNum)
	{
		if (myBgNumber == dbNum)
		{
			onClick();
		}
	}
}

/*
 * Runs the background picker. setupDisplay has the slot that matches the saved setting select
 * itself. setSelectBackground shows the chosen image with its localized name and description, and
 * moves the indicator under the chosen button.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;
using UnityEngine.UI;

public class panel_Background_CTL : MonoBehaviour
{

	public Transform selectIndicator;
	public Image imageBigBackground;
	public Image imageSubBackground;


	public background_slot_btn[] bgSlotBtns;
	public Text text_bg_name;
	public Text text_bg_des;

	public void setupDisplay()
	{
		int bgIdx = GS.getInt(GS.DB_INT_BACKGROUND_SETTING);
		foreach (background_slot_btn btn in bgSlotBtns)
		{
			btn.updateDisplay(bgIdx);
		}
	}





	public void setSelectBackground(Transform selectBtn, Sprite bgImg, int number)
	{
		// Keys are 1-based with two digits, so background 0 reads the _01 entries.
		text_bg_name.text = ScriptLocalization.Get("BACKGROUNND_NAME_" + (number + 1).ToString("D2"));
		text_bg_des.text = ScriptLocalization.Get("BACKGROUNND_DES_" + (number + 1).ToString("D2"));
		imageBigBackground.sprite = bgImg;

		if (imageSubBackground != null)
		{
			imageSubBackground.sprite = bgImg;
		}
		model_GV.resetParent(selectIndicator, selectBtn);
	}
}

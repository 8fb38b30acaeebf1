/*
 * Steps through a row of hint texts, one at a time. On the last hint it swaps the Next button for
 * the Yes and No buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ctl_guide_hint : MonoBehaviour
{
	public Text[] textHintAry;
	public GameObject btnYes;
	public GameObject btnNo;
	public GameObject btnNext;

	public AM_Title myAM;
	public AudioClip snd01;
	public AudioClip snd02;


	int gCurIdx = 0;

	public void displayGuideHint()
	{
		textHintAry[gCurIdx].enabled = true;
		GetComponent<ui_panel_fade>().enabelPanel();
	}

	public void nextHint()
	{
		// Each call hides the previous text and shows the next one. Moving to the second hint
		// plays snd01, and moving to the third plays snd02. With four texts, the third call
		// reaches index 3, which is Length - 1, and brings up Yes and No.
		gCurIdx++;
		if (gCurIdx == 1)
		{
			textHintAry[gCurIdx - 1].enabled = false;
			textHintAry[gCurIdx].enabled = true;
			myAM.playSound(snd01);
		}
		else if (gCurIdx == 2)
		{
			textHintAry[gCurIdx - 1].enabled = false;
			textHintAry[gCurIdx].enabled = true;
			myAM.playSound(snd02);
		}
		else
		{
			textHintAry[gCurIdx - 1].enabled = false;
			textHintAry[gCurIdx].enabled = true;
		}

		if (gCurIdx >= textHintAry.Length - 1)
		{
			btnNext.SetActive(false);
			btnYes.SetActive(true);
			btnNo.SetActive(true);
			btnNo.GetComponent<ui_close_button>().registerMe();
		}
	}

	public void clearGSFlag()
	{
		GS.saveBool(false, GS.DB_BOOL_GUIDE_FIRST_HINT);
	}
}

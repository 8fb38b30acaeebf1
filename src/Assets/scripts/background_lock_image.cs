/*
 * Hides this lock overlay once the player's hundred-mode level for myClass reaches
 * UNLOCK_BACKGROUND_RANK. Below that level, it fills the localized unlock message with the class
 * name and the required rank, and disables the button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using I2.Loc;

public class background_lock_image : MonoBehaviour
{

	public Text myText;
	public GS.CHAR_CLASS myClass;
	public Button myBtn;
	
	// Use this for initialization
	void Start()
	{
		if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED,myClass) >= model_GV.UNLOCK_BACKGROUND_RANK)
		{
			gameObject.SetActive(false);
		}
		else
		{
			string str = ScriptLocalization.Get("MESSAGE_BACKGROUND_UNLOCK");
			str = str.Replace("<class>", model_GV.getClassName(myClass));
			str = str.Replace("<rank>", model_GV.UNLOCK_BACKGROUND_RANK.ToString());

			myText.text = str;
			myBtn.interactable = false;
		}
	}
}

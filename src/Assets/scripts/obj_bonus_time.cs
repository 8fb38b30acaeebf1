/*
 * Drives a bonus-time banner for one of two phases. Start writes the localized message with that
 * phase's seconds. beginFillTextBackground starts a 0.25 s fill of the text background.
 * labelMoved01 starts a 2 s count-up of the bonus seconds. disableMe swaps the game music to this
 * object's clip and enters bonus time.
 */
using UnityEngine;
using I2.Loc;
using TMPro;
using UnityEngine.UI;

public class obj_bonus_time: MonoBehaviour {
	public ctl_pve_game myCTL;
	public Image textBackground;
	public TextMeshProUGUI text_bonusTime;
	public int bonusTimePhase;
	bool bStartAnimate = true;
	float textBGFillTime = 0.25f;
	float textBGFillCurrent = 0f;

	public TextMeshProUGUI text_time_value;
	float fCurrentChangeTime = 0;
	float fValueChangeTime = 2f;
	int nTargetValue = 0;
	public bool bIamEnable = false;

	void Start () {
		string message = ScriptLocalization.Get ("MESSAGE_BONUS_TIME");
		// Any phase other than 1 or 2 keeps nTargetValue at 0 and leaves the placeholder in the
		// message.
		if ( bonusTimePhase == 1 ) {
			nTargetValue = myCTL.BONUS_TIME_VALUE_01;
			message = message.Replace ("<time>", nTargetValue.ToString());
		}else if ( bonusTimePhase == 2 ) {
			nTargetValue = myCTL.BONUS_TIME_VALUE_02;
			message = message.Replace ("<time>", nTargetValue.ToString());
		}
		text_bonusTime.text = message;
	}

	public void disableMe(){
		myCTL.myAM.GetComponent<AudioSource> ().clip = transform.GetComponent<AudioSource>().clip;
		myCTL.myAM.playBGMDelay (0f, 0f);
		myCTL.enterBonusTime ();
	}

	public void beginFillTextBackground(){
		// In this class, false means the fill is running, and Update sets it back to true when the
		// fill finishes.
		bStartAnimate = false;
	}

	public void moveDone_getReady(){
		myCTL.myAM.playSound (myCTL.myAM.startCountdown);
		myCTL.updateScore ();
	}
	public void moveDone_go(){
		myCTL.myAM.playSound (myCTL.myAM.startGame);
	}
	
	// Update is called once per frame
	void Update () {
		if ( !bStartAnimate ) {
			textBGFillCurrent += Time.deltaTime;
			// The fill ratio reaches 1 after 0.25 s, and the 0.99 check ends the fill on that
			// frame.
			textBackground.fillAmount = Mathf.Lerp (0f, 1f, textBGFillCurrent / textBGFillTime);

			if ( textBackground.fillAmount >= 0.99f ) {
				bStartAnimate = true;
			}
		}

		if ( bIamEnable ) {
			fCurrentChangeTime += Time.deltaTime;
			// Lerp clamps its ratio, so the count stops at the target after 2 s: with a target of
			// 10, 1 s in shows 5.
			float currentValue = Mathf.Lerp (0f, (float)nTargetValue, fCurrentChangeTime / fValueChangeTime);
			text_time_value.text = ((int)currentValue).ToString ();

			if ( currentValue >= nTargetValue ) {
				bIamEnable = false;
			}
		}
	}

	public void labelMoved01(){
		myCTL.myAM.playSound (myCTL.myAM.bonusTimeLabel01);
		bIamEnable = true;
	}
}

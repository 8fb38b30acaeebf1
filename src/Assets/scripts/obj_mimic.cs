/*
 * Drives a mimic chest that taunts the player until it is tapped. On Start it waits, plays a jump,
 * then alternates random taunt lines between two speech texts until the first tap. Each tap plays
 * a random sound, restarts a rotation tween, sets the animator's bBeAttacked flag and shoots a
 * coin from whichever coin chest is linked. The other public methods set or clear animator flags.
 * In the disappear sequence they hand a real chest to chestCTL or ui_result_panel at the mimic's
 * height, then destroy the mimic's parent object.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class obj_mimic : MonoBehaviour, IPointerClickHandler
{
	public Animator myAnimator;
	public Transform myChest;
	private bool bIsJumping;
	public DOTweenAnimation clickRotation;
    public AudioClip[] tapSnd;
    public AudioClip disappearSnd;
    public chestCTL chestController;
	public ui_result_panel chestController2;
	public int myChestNumber;
	/// <summary>
	/// Set to false by setDisappear, so taps during the disappear animation are ignored.
	/// </summary>
	bool bEnableTap;
    public obj_chest myCoinChest;
	public obj_chest_multi_item myCoinChest2;

	public Text textSpeak01;
	public Text textSpeak02;
	public Text textSpeak03;
	/// <summary>
	/// Set by the first tap. It ends the taunt loop and hides both speech texts.
	/// </summary>
	bool bIsClicked;
	AM myAM;
	void Start()
	{
		bEnableTap = true;
		myAM = model_GV.getAM();
		StartCoroutine( doChangeWatcherPos() );
	}

	IEnumerator doChangeWatcherPos()
	{
		// dice picks which text speaks first: with 1 it is textSpeak01 then textSpeak02, and with
		// any other value the order is reversed.
		int dice = model_GV.rndInt(1, 2);
		yield return new WaitForSeconds(1);
		clickRotation.DOPlayById("MIMIC_JUMP");
		yield return new WaitForSeconds(1.2f);
		model_GV.getAM().playSound(jumpSnd);
		// bIsClicked is checked only between 4 s cycles, so the loop can run on after a tap. The
		// tap has already deactivated both text objects, so nothing shows.
		while ( !bIsClicked)
		{
			if( dice == 1 )
			{
				textSpeak01.enabled = true;
                textSpeak01.text = ScriptLocalization.Get("CLICK_MIMIC_" + model_GV.rndInt(1, 3).ToString("D2"));
                textSpeak02.enabled = false;
			}
			else
			{
				textSpeak02.enabled = true;
                textSpeak02.text = ScriptLocalization.Get("CLICK_MIMIC_" + model_GV.rndInt(1, 3).ToString("D2"));
                textSpeak01.enabled = false;
			}

			yield return new WaitForSeconds(2);

			if( dice == 2 )
			{
				textSpeak01.enabled = true;
                textSpeak01.text = ScriptLocalization.Get("CLICK_MIMIC_" + model_GV.rndInt(1, 3).ToString("D2"));
                textSpeak02.enabled = false;
			}
			else
			{
				textSpeak02.enabled = true;
                textSpeak02.text = ScriptLocalization.Get("CLICK_MIMIC_" + model_GV.rndInt(1, 3).ToString("D2"));
                textSpeak01.enabled = false;
			}
			yield return new WaitForSeconds(2);
		}
		textSpeak01.enabled = false;
		textSpeak02.enabled = false;

	}
	
	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		if( !bEnableTap )
		{
			return;
		}

		if( !bIsClicked )
		{
			textSpeak01.gameObject.SetActive(false);
			textSpeak02.gameObject.SetActive(false);
			bIsClicked = true;
		}
		
		// Later taps still play a sound and shoot coins; only the taunt shutdown happens once.
		myAM.playSound(tapSnd[model_GV.rndAry( tapSnd.Length )]);
		clickRotation.DORestartById("CLICK_ROTATION");
		myAnimator.SetBool("bBeAttacked", true);
        if (myCoinChest != null)
        {
            myCoinChest.shotCoin(1);
        }
		if( myCoinChest2 != null )
		{
			myCoinChest2.shotCoin(1);
		}
	}

	public void idleDone()
	{
		int dice = model_GV.rndInt(1, 4);
		if (dice == 1)
		{
			myAnimator.SetBool("bIdleAction", true);
		}
	}

	public void idleActionDone()
	{
		myAnimator.SetBool("bIdleAction", false);
	}

	public void beAttackDone()
	{
		myAnimator.SetBool("bBeAttacked", false);
	}


    void jumpFinish()
	{
		bIsJumping = false;
	}

	public void setDisappear()
	{
		textSpeak03.enabled = true;
		textSpeak01.gameObject.SetActive(false);
		textSpeak02.gameObject.SetActive(false);	
		bEnableTap = false;
        myAM.playSound(disappearSnd);
		myAnimator.SetBool("bDisappear", true);
	}

	/// <summary>
	/// chestController takes priority over chestController2. If neither is set, only the chest
	/// sprite is hidden.
	/// </summary>
	public void disableChestSprite()
	{
		if( chestController != null )
		{
			chestController.giveMimicChest(myChestNumber, transform.position.y );

		}
		else if (chestController2 != null)
		{
			chestController2.giveMimicChest(transform.position.y);

		}

		myChest.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void mimicDisappear()
	{
		// Destroys myChest's parent object, and myChest with it, after 0.25 s.
		DestroyObject(myChest.parent.gameObject,0.25f);
	}


	public float jumpPower = 200.0f;			// 跳离空中的力度
	public float jumpDuration = 0.25f;			// 跳跃持续时间
	public float rotationPower = 25;			// 旋转力度
	public AudioClip jumpSnd;
	private bool bJumpSndToggle = true;
	public void onJump()
	{
		// The flag starts true and flips before the check, so the sound plays on every second
		// call, starting with the second.
		bJumpSndToggle = !bJumpSndToggle;
		if( bJumpSndToggle )
		{
			model_GV.getAM().playSound(jumpSnd);
		}
	}

}

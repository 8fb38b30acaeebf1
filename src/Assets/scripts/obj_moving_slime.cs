/*
 * Decorative slime that hops its parent toward myTargetPos. resetUse, called from the title
 * controller, records the parent's position and shows it. setJump makes a 200 to 300 unit hop
 * toward the target when dice100 exceeds 50, and the hop's end calls checkPos. A tap plays the
 * attack animation and a hit sound and stops the current hop. destroyMySelf hides the parent, puts
 * it back at the recorded position and marks the slime ready for reuse.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class obj_moving_slime : MonoBehaviour, IPointerClickHandler
{
	public AM_Title am;
	public Transform myTargetPos;
	public Transform myShadow;
	private Tweener moveTween;
	bool isHit = false;
	public bool isLoadingSlime;
	public Animator myAnimator;
	public ParticleSystem particle_Hit;
	private Vector3 myOriginalPos = Vector3.zero;
	public bool isReady = false;

	public void OnPointerClick(PointerEventData eventData)
	{
		if (isLoadingSlime)
		{
			return;
		}
		hitMe();
	}

	public void hitMe()
	{
		isHit = true;
		myAnimator.SetBool("bAttack", true);
		am.playSound(am.slimeHit[model_GV.rndAry(am.slimeHit.Length)]);
		moveTween.Kill();
	}

	public void destroyMySelf()
	{
		isReady = true;
		this.transform.parent.gameObject.SetActive(false);
		this.transform.parent.position = myOriginalPos;
		if (isHit)
		{
			am.playSound(am.slimeDisappear[model_GV.rndAry(am.slimeDisappear.Length)]);
		}

	}


	public void setJump()
	{
		if (isLoadingSlime)
		{
			return;
		}

		if (isReady)
		{
			return;
		}

		if (model_GV.dice100() > 50)
		{
			myAnimator.SetBool("bJump", true);

			float moveDistance = model_GV.rndFloat(200f, 300f);
			// The sign of the target's local X sets the direction, so with a negative target a
			// roll of 250 becomes -250.
			if (myTargetPos.localPosition.x < 0)
			{
				moveDistance = -moveDistance;
			}

			moveTween = this.transform.parent.DOLocalMoveX(moveDistance, 0.6f).SetRelative();
			moveTween.onComplete = checkPos;
			moveTween.SetEase(Ease.InOutSine);
			moveTween.SetDelay(0.2f);

			var myDOTween = myShadow.DOScaleX(0.8f, 0.7f);
			myDOTween.SetEase(myShadow.GetComponent<DOTweenAnimation>().easeCurve).SetDelay(0.2f);
		}
		else
		{
			var myDOTween = myShadow.DOScaleX(1.05f, 1f);
			myDOTween.SetEase(myShadow.GetComponent<DOTweenAnimation>().easeCurve);
		}
	}

	public void checkPos()
	{
		if (isLoadingSlime)
		{
			return;
		}
		myAnimator.SetBool("bJump", false);
		// Arrival is checked in world space, in the hop's direction, so overshooting the target
		// still counts.
		if (myTargetPos.localPosition.x < 0 && this.transform.parent.position.x <= myTargetPos.position.x)
		{
			destroyMySelf();
		}
		else if (myTargetPos.localPosition.x > 0 && this.transform.parent.position.x >= myTargetPos.position.x)
		{
			destroyMySelf();
		}
	}

	public void resetUse()
	{
		isReady = false;
		isHit = false;
		myOriginalPos = this.transform.parent.position;
		this.transform.parent.gameObject.SetActive(true);
	}
}

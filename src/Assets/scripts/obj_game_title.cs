/*
 * Counts taps on the title image and replays a shake on each tap. On the 101st tap it stops taking
 * taps, turns on gravity for the rigidbody, rotates 30 degrees and plays a fall sound. One second
 * later it starts the title controller's transfer sequence.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;

public class obj_game_title : MonoBehaviour
{
	public ctl_title titleCTL;
	public DOTweenAnimation clickShake;
	public Rigidbody myRigidbody;
	public AM_Title myAM;
	public int clickNumber = 0;
	bool enableClick = true;

	public void kickShake()
	{
		if (!enableClick)
		{
			return;
		}

		clickNumber++;
		clickShake.DORestart(false);
		if (clickNumber > 100)
		{
			Invoke("displayTransferEffect", 1.0f);
			enableClick = false;
			myRigidbody.useGravity = true;
			this.transform.DORotate(new Vector3(0, 0, 30), 1.5f);
			myAM.playSound(myAM.title_fall);
		}
		else
		{
				
			myAM.playSound(myAM.hit_title);
		}



	}

	void displayTransferEffect()
	{
		titleCTL.outsiderTransferBtn();
	}

}

/*
 * Counts idle loops reported by animation events. After gIdleAnimatePlayTotalTime of them, it sets
 * one of three action flags from a dice100 roll. actionAnimatePlayDone clears the flags and draws
 * a new loop count from rndInt(3, 5). Clicks go to myCTL.clickWatcher.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class obj_outsider_watcher : MonoBehaviour, IPointerClickHandler {
	public Animator myAnimator;

	public outsiderWatcherPanel myCTL;

	private int gIdleAnimatePlayNum = 0;
	private int gIdleAnimatePlayTotalTime = 4;

	public void idleAnimatePlayDone() {
		gIdleAnimatePlayNum += 1;
		
		if (gIdleAnimatePlayNum >= gIdleAnimatePlayTotalTime) {
			gIdleAnimatePlayNum = 0;

			int r = model_GV.dice100();

			// Rolls above 66 pick act01, rolls above 33 pick act02, and the rest pick act03.
			if (r > 66) {
				myAnimator.SetBool("act01", true);
			}
			else if (r > 33) {
				myAnimator.SetBool("act02", true);
			}
			else {
				myAnimator.SetBool("act03", true);
			}
		}
	}

	public void actionAnimatePlayDone() {
		myAnimator.SetBool("act01", false);
		myAnimator.SetBool("act02", false);
		myAnimator.SetBool("act03", false);

		gIdleAnimatePlayTotalTime = model_GV.rndInt(3, 5);
		gIdleAnimatePlayNum = 0;
	}

	public void OnPointerClick(PointerEventData eventData) {
		myCTL.clickWatcher();
	}
}

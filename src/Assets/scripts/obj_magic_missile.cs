/*
 * A pooled missile that flies to a target. setupMove starts two sequences: the root moves in X
 * with InCirc ease and the child moves in Y with InSine ease, which curves the path. One second
 * after the Y sequence ends, returnToPool reparents it under the pool container, resets the child
 * and velocity, and deactivates it. resetUse kills both sequences and reactivates it for reuse.
 */
using UnityEngine;
using DG.Tweening;

public class obj_magic_missile : MonoBehaviour {
	public GameObject gameCTLObj;
	private obj_chi_tailspark.ITailSparkHandle gameCTL;

	public Transform chiBar;

	public Transform myChild;

	private Sequence mySequence;
	private Sequence myChildSequence;

	public bool isReady;

	private float gMoveDelay;

	// Use this for initialization
	void Start() {
		// gameCTL is resolved once here; returnToPool needs it to find the pool container.
		if (gameCTLObj != null) {
			gameCTL = gameCTLObj.GetComponent<obj_chi_tailspark.ITailSparkHandle>();
		}
	}

	public void setupMove(Transform target, float delay) {
		gMoveDelay = delay;

		chiBar = target;

		transform.localScale = Vector3.one;

		moveToChiBar();
	}

	void moveToChiBar() {
		// Both axes share this duration; for example, a delay of 0.3 gives 1.15 s.
		float t = 0.85f + gMoveDelay ;
		myChildSequence = DOTween.Sequence();
		mySequence = DOTween.Sequence();

		Tweener t1 = transform.DOMoveX(chiBar.position.x, t).SetEase(Ease.InCirc);
		t1.SetRelative(false);
		mySequence.Append(t1);
		
		// The Y target sits 0.5 units above the target's position.
		Tweener t2 = myChild.DOMoveY(chiBar.position.y + 0.5f, t).SetEase(Ease.InSine);
		t2.SetRelative(false);
		myChildSequence.Append(t2);
		myChildSequence.onComplete = destroyMe;

		mySequence.Play();
		myChildSequence.Play();
	}

	public void destroyMe() {
		Invoke("returnToPool", 1);
	}

	void returnToPool() {
		isReady = true;

		transform.SetParent(gameCTL.getObjectPoolContainer());
		myChild.localPosition = Vector3.zero;
		transform.GetComponent<Rigidbody>().velocity = Vector3.zero;

		gameObject.SetActive(false);
	}

	public void resetUse() {
		isReady = false;

		mySequence.Kill(false);
		myChildSequence.Kill(false);

		gameObject.SetActive(true);
	}
}

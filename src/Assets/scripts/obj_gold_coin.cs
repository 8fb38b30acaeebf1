/*
 * Plays a drop sound on spawn. moveEnd plays a random finish sound, sparks, pulses the coin text
 * and hides the sprite. It then adds myValue gold and destroys the object one second later.
 */
using UnityEngine;
using DG.Tweening;

public class obj_gold_coin : MonoBehaviour {
	public ParticleSystem goldSpark;
	public SpriteRenderer mySprite;
	public AudioClip[] finishSnd;
	public AudioClip dropSnd;
	public DOTweenAnimation text_coin_scale;

	public int myValue;

	// Use this for initialization
	void Start () {
		model_GV.getAM().playSound(dropSnd, 0.3f);
	}
	
	public void moveEnd() {
		model_GV.getAM().playSound(finishSnd[model_GV.rndAry(finishSnd.Length)]);

		goldSpark.Emit(5);
		text_coin_scale.DORestart();

		mySprite.enabled = false;

		GS.addGold(myValue);

		Destroy (gameObject, 1.0f);
	}
}

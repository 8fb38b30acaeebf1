/*
 * A coin spawned by a lootbox or ads box. It flies to text_coin when hovered, or on its own after
 * moveDelay seconds, and bIsTouched makes only the first trigger count. On arrival it sparks,
 * hides, adds myValue gold, reports to whichever owner is set, and is destroyed two seconds later.
 */
using UnityEngine;
using DG.Tweening;

public class obj_lootbox_coin : MonoBehaviour {
	public obj_lootbox myLootbox;
	public obj_ads_box myAdbox;

	public AudioClip[] gold_fall_snd;
	public AudioClip[] gold_got_snd;

	public bool bIsTouched;

	public int myValue = 1;

	public Transform text_coin;
	public ParticleSystem goldSpark;
	public DOTweenAnimation text_coin_scale;

	private int nSoundIsPlayed;

	public float moveDelay = 5;

	// Use this for initialization
	void Start() {
		Invoke("moveToCoinText", moveDelay);
	}

	void OnCollisionEnter2D(Collision2D coll) {
		// Caps wall-hit sounds at two per coin so bouncing coins don't keep clattering.
		if (nSoundIsPlayed >= 2) {
			return;
		}

		if (coll.gameObject.tag == "LootboxWall") {
			model_GV.getAM().playSound(gold_fall_snd[model_GV.rndAry(gold_fall_snd.Length)]);
			nSoundIsPlayed += 1;
		}
	}

	void OnMouseOver() {
		model_GV.getAM().playSound(gold_got_snd[model_GV.rndAry(gold_got_snd.Length)]);

		moveToCoinText();
	}

	void moveToCoinText() {
		if (bIsTouched) {
			return;
		}

		bIsTouched = true;

		// Physics is turned off so the rigidbody does not fight the tween. Turning off the
		// collider also ends further OnMouseOver calls.
		transform.GetComponent<Rigidbody2D>().simulated = false;
		transform.GetComponent<CircleCollider2D>().enabled = false;

		transform.DOMove(text_coin.position, 1f).OnComplete(moveDone);
	}

	void moveDone() {
		goldSpark.Emit(2);
		text_coin_scale.DORestart();

		transform.GetComponent<SpriteRenderer>().enabled = false;

		model_GV.getAM().playSound(gold_got_snd[model_GV.rndAry(gold_got_snd.Length)]);

		GS.addGold(myValue);

		
		if (myLootbox != null) {
			myLootbox.addLootCoin();
		}
		else if (myAdbox != null) {
			myAdbox.addLootCoin();
		}

		Destroy(gameObject, 2.0f);
	}
}

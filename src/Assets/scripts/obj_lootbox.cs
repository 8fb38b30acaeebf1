/*
 * A tappable lootbox that spills gold coins. A press shrinks it to 0.9. A release, valid only
 * after a press while bEnableClick is set, restores its scale, sets the animator's bOpen flag and
 * blocks further clicks. openFinish turns off the collider and starts openChestFinish, which
 * spawns coins that report back through addLootCoin. When the last coin arrives, lootFinish shows
 * the gold label, waits, then either shows the end panel's results or closes the buy-chest panel.
 * Sounds go through endPanelCTL if set, otherwise buyChestCTL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class obj_lootbox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public obj_end_symbol endPanelCTL;
	public chestCTL buyChestCTL;

	public Animator myAnimator;
	public Transform myContainer;
	public bool bEnableClick;
	public AudioClip myOpenSound;
	private bool bIsPressed;

	public ParticleSystem particleBGLight01, particleBGLight02;
	public GameObject particleObj01, particleObj02;
	public GameObject clickItemEdge, btnSkip;

	public GameObject lootboxGoldCoinPrefab;

	public AudioClip[] gold_appear_snd;

	public int MAX_COIN = 60;
	public int MIN_COIN = 20;
	/// <summary>
	/// Per-coin value used only when bIsGambleBox is false.
	/// </summary>
	public int BOX_COIN_VALUE = 1;

	public GameObject container_loot_gold_number;
	public Text text_loot_gold_number;

	public DG.Tweening.DOTweenAnimation animate_text_loot_gold_number;

	public DOTweenAnimation animate_comic_talk;

	public int nTotalCoin;
	public int nLootedCoin;

	private int COIN_VALUE = 1;

	/// <summary>
	/// When true, Start takes COIN_VALUE from obj_chest_loot.GOLD_COIN_VALUE instead of
	/// BOX_COIN_VALUE.
	/// </summary>
	public bool bIsGambleBox = true;

	/// <summary>
	/// Seconds lootFinish waits after its first 2 s. pressSkipButton sets this to 0, which ends the
	/// wait at the next 0.1 s check.
	/// </summary>
	private float gotItemWaitTimeTotal = 4;
	private float gotItemWaitTimeCurrent;

	void Start() {
		if (bIsGambleBox) {
			COIN_VALUE = obj_chest_loot.GOLD_COIN_VALUE;

		}
		else {
			COIN_VALUE = BOX_COIN_VALUE;
		}
	}

	public void openFinish() {
		particleObj02.SetActive(true);

		if (endPanelCTL != null) {
			endPanelCTL.myCTL.myAM.playSound(endPanelCTL.myCTL.myAM.lootbox_open);
		}
		else if (buyChestCTL != null) {
			buyChestCTL.myAM.playSound(buyChestCTL.myAM.lootbox_open);
		}

		// Turning off the collider stops the box from taking further pointer input once it is
		// open.
		transform.GetComponent<BoxCollider2D>().enabled = false;

		StartCoroutine(openChestFinish());
	}

	IEnumerator openChestFinish() {
		// Integer division drops any remainder. For example, a roll of 45 with COIN_VALUE 2 gives
		// 22 coins, so the label later shows 44.
		nTotalCoin = model_GV.rndInt(MIN_COIN, MAX_COIN) / COIN_VALUE;

		for (int n = 0; n < nTotalCoin; n++) {
			float forceX = model_GV.rndFloat(-20, 20);
			float forceY = model_GV.rndFloat(20, 30);

			// Each coin gets a reference back to this box so its arrival can call addLootCoin.
			GameObject addedCoin = Instantiate(lootboxGoldCoinPrefab, transform);
			addedCoin.transform.position = particleObj02.transform.position;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myLootbox = this;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = COIN_VALUE;

			addedCoin.gameObject.SetActive(true);

			// Horizontal force between -20 and 20 and upward force between 20 and 30 scatter the
			// coins up and to both sides.
			addedCoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, forceY));

			if (endPanelCTL != null) {
				endPanelCTL.myCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
			}
			else if (buyChestCTL != null) {
				buyChestCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
			}

			// One coin every 0.05 s, so 40 coins take about 2 s to spawn.
			yield return new WaitForSeconds(0.05f);
		}

		particleObj02.GetComponent<ParticleSystem>().Stop();

		yield return new WaitForSeconds(1);

		transform.GetComponent<SpriteRenderer>().DOFade(0, 1);

		particleObj02.SetActive(false);
	}

	public void OnPointerUp(PointerEventData eventData) {
		// Opening needs a press that began on this box while clicks were enabled.
		if (!bEnableClick || !bIsPressed) {
			return;
		}

		myContainer.localScale = Vector3.one;
		myAnimator.SetBool("bOpen", true);
		bEnableClick = false;

		if (myOpenSound != null) {
			if (endPanelCTL != null) {
				endPanelCTL.myCTL.myAM.playSound(myOpenSound);
			}
			else if (buyChestCTL != null) {
				buyChestCTL.myAM.playSound(myOpenSound);
			}
		}

		particleBGLight01.Stop();
		particleBGLight02.Stop();
		particleObj01.SetActive(true);
		clickItemEdge.SetActive(false);

		if (endPanelCTL != null) {
			endPanelCTL.playTextBGFade();
		}
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (!bEnableClick) {
			return;
		}

		bIsPressed = true;

		myContainer.localScale = Vector3.one * 0.9f;
	}

	public void pressSkipButton() {
		gotItemWaitTimeTotal = 0;
	}

	public void addLootCoin() {
		nLootedCoin += 1;

		// The equality check starts lootFinish once, on the coin that brings the count to
		// nTotalCoin.
		if (nLootedCoin == nTotalCoin) {
			StartCoroutine(lootFinish());
		}
	}

	IEnumerator lootFinish() {
		yield return new WaitForSeconds(1);

		string displaystring = I2.Loc.ScriptLocalization.Get("MESSAGE_LOOT_BOX_GOLD");
		// The shown amount is coin count times value, matching the gold that GS.addGold received
		// from the coins.
		displaystring = displaystring.Replace("<value>", (nTotalCoin * COIN_VALUE).ToString());

		text_loot_gold_number.text = displaystring;
		container_loot_gold_number.SetActive(true);
		animate_text_loot_gold_number.DORestart();

		animate_comic_talk.DORestart();

		if (endPanelCTL != null) {
			endPanelCTL.myCTL.myAM.playSound(endPanelCTL.myCTL.myAM.lootbox_label_gold_label_music, 1f);
			endPanelCTL.myCTL.myAM.playSound(endPanelCTL.myCTL.myAM.lootbox_label_gold_label);
		}
		else if (buyChestCTL != null) {
			buyChestCTL.myAM.playSound(buyChestCTL.myAM.lootbox_label_gold_label_music, 1f);
			buyChestCTL.myAM.playSound(buyChestCTL.myAM.lootbox_label_gold_label);
		}

		btnSkip.SetActive(true);

		yield return new WaitForSeconds(2);

		// The wait runs in 0.1 s steps so a skip takes effect quickly. The default of 4 means
		// about 40 steps.
		while (gotItemWaitTimeCurrent < gotItemWaitTimeTotal) {
			gotItemWaitTimeCurrent += 0.1f;
			yield return new WaitForSeconds(0.1f);
		}

		container_loot_gold_number.SetActive(false);
		if (endPanelCTL != null) {
			endPanelCTL.displayResultPanel();
		}
		else if (buyChestCTL != null) {
			buyChestCTL.closeChestPanel();
			// Removes the whole lootbox parent one second after the panel starts closing.
			Destroy(transform.parent.gameObject, 1);
		}
	}
}

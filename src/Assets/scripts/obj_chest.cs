/*
 * Runs a tap-to-open treasure chest that either turns out to be a mimic or releases coins. Whether
 * it is a mimic is decided in Start from a global flag that openFinish updates, so mimics never
 * appear on two chests in a row. A result panel or a buy-chest controller owns the chest, and
 * whichever reference is set decides the sounds, the openChest call and the cleanup. After a
 * non-mimic opens, openChestFinish waits, offers a skip, then closes or destroys the chest. The
 * pointer handlers, pressSkipButton and the coin bursts all feed into this flow.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;

public class obj_chest: MonoBehaviour, IPointerUpHandler, IPointerDownHandler {
	public ui_result_panel resultPanelCTL;
	public obj_end_symbol endPanelCTL;
	public chestCTL buyChestCTL;
	public Animator myAnimator;
	public Transform myContainer;
	public bool bEnableClick = false;
	public AudioClip myOpenSound;
	private bool bIsPressed = false;

	public ParticleSystem particleBGLight01, particleBGLight02;
	public GameObject particleObj01, particleObj02;
	public GameObject btnSkip;
	private float gotItemWaitTimeCurrent = 0f;
	private float gotItemWaitTimeTotal = 5f;
	public bool bIsMimic = true;
	public GameObject lootboxCopperCoinPrefab;
	public GameObject lootboxGoldCoinPrefab;

	public AudioClip[] gold_appear_snd;
	public Transform container_goldCoin;
	public GameObject mimicObject;
	public AudioClip mimicSound;

	void Start () {
		if (!model_GV.gMimicAppear) {
			// Rolls once per chest unless the last chest was a mimic, and the test flag forces a
			// mimic.
			if (model_GV.rndInt (1, 10) == 5 || GS.getBool(GS.DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR)) {
				bIsMimic = true;
			} else {
				bIsMimic = false;
			}
		} else {
			bIsMimic = false;
		}
	}
	
	public void openFinish(){
		if ( bIsMimic ) {
			mimicObject.SetActive (true);
			// Recording the result blocks the next chest from rolling a mimic, and a normal
			// opening clears the block.
			model_GV.gMimicAppear = true;
		} else {
			model_GV.gMimicAppear = false;
			particleObj01.SetActive (true);
			particleObj02.SetActive (true);
			if (resultPanelCTL != null) {
				resultPanelCTL.myAM.playSound (resultPanelCTL.myAM.rankup_chest);
				shotCoin (model_GV.rndInt (2, 5));
			} else if (buyChestCTL != null) {
				// For buy-chest purchases, the copper burst and sound play only when a single item
				// is being opened.
				if ( buyChestCTL.gTotalItemNumber == 1 ) {
					shotCoin (model_GV.rndInt (2, 5));
					buyChestCTL.myAM.playSound (buyChestCTL.myAM.rankup_chest);
				}
			}

			StartCoroutine (openChestFinish());
		}
	}

	IEnumerator openChestFinish(){
		// After 4 s the skip button appears, then the loop polls every 0.1 s: with the default 5 s
		// total, that is about 50 steps, or 9 s in all.
		yield return new WaitForSeconds (4f);
		btnSkip.SetActive (true);
		// pressSkipButton sets the total to 0, so the loop exits at its next check.
		while (gotItemWaitTimeCurrent < gotItemWaitTimeTotal) {
			gotItemWaitTimeCurrent += 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		if ( resultPanelCTL != null ) {
			resultPanelCTL.enableEXPBar();
			resultPanelCTL.obj_ChestItem.SetActive (false);
			// Destroys the parent holder, not just this chest, with a 1 s delay.
			DestroyObject ( transform.parent.gameObject, 1f );
		}else if ( buyChestCTL != null ) {
			if ( buyChestCTL.gTotalItemNumber == 1 ) {
				closeChestPanel();
			}
		}
	}

	public void closeChestPanel(){
		buyChestCTL.obj_ChestItem.SetActive (false);
		buyChestCTL.closeChestPanel ();
		DestroyObject ( transform.parent.gameObject, 1f );
	}

	public void hideChestImage(){
		// The fade starts after 2 s and runs for 1 s.
		Tweener fadeTW = ShortcutExtensions43.DOFade (transform.GetComponent<SpriteRenderer> (), 0f, 1f);
		fadeTW.SetDelay (2.0f);
		particleBGLight01.Stop ();
		particleBGLight02.Stop ();
	}

	public void OnPointerUp(PointerEventData eventData){
		if ( !bEnableClick || !bIsPressed )
			return;
		myContainer.localScale = Vector3.one;

		myAnimator.SetBool ("bOpen", true);
		bEnableClick = false;
		// The collider is turned off so the opened chest takes no more pointer events.
		transform.GetComponent<BoxCollider2D> ().enabled = false;
		if ( bIsMimic ) {
			particleBGLight01.Stop ();
			particleBGLight02.Stop ();
			model_GV.getAM ().playSound (mimicSound);
			this.enabled = false;
		}else if (resultPanelCTL != null) {
			if (myOpenSound != null) {
				resultPanelCTL.myAM.playSound (myOpenSound);
			}
			// The chest's height is passed on to the owning panel's openChest.
			resultPanelCTL.openChest ( this.transform.position.y );

			Tweener fadeTW = ShortcutExtensions43.DOFade (transform.GetComponent<SpriteRenderer> (), 0f, 1f);
			fadeTW.SetDelay (2.0f);
			particleBGLight01.Stop ();
			particleBGLight02.Stop ();
		} else if (buyChestCTL != null) {
			if (myOpenSound != null) {
				buyChestCTL.myAM.playSound (myOpenSound);
			}
			buyChestCTL.openChest (this.transform.position.y);
			if ( buyChestCTL.gTotalItemNumber == 1 ) {
				hideChestImage ();
			}
		}
	}

	public void OnPointerDown(PointerEventData eventData){
		if (!bEnableClick)
			return;
		bIsPressed = true;
		myContainer.localScale = Vector3.one * 0.9f;
	}

	public void pressSkipButton(){
		gotItemWaitTimeTotal = 0f;
	}

	public void shotCoin( int number ){
		for ( int loop = 0; loop < number; loop++ ) {
			float forceX = model_GV.rndFloat (-20f, 20f);
			float forceY = model_GV.rndFloat(10f, 15f);
			// Copper coins are parented under container_goldCoin and start at particleObj02's
			// position, each worth 1.
			GameObject addedCoin = Instantiate (lootboxCopperCoinPrefab, container_goldCoin);
			addedCoin.transform.position = particleObj02.transform.position;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = 1;
			addedCoin.gameObject.SetActive (true);
			addedCoin.GetComponent<Rigidbody2D>().AddForce (new Vector2 (forceX, forceY));
			// The sound goes through the end panel's audio manager first, then the buy
			// controller's, and if neither reference is set the coins spawn silently.
			if ( endPanelCTL != null ) {
				endPanelCTL.myCTL.myAM.playSound (gold_appear_snd [model_GV.rndAry (gold_appear_snd.Length)]);
			} else if ( buyChestCTL != null ) {
				buyChestCTL.myAM.playSound (gold_appear_snd [model_GV.rndAry (gold_appear_snd.Length)]);
			}
		}
	}

	public void shotGoldCoin( int number ){
		StartCoroutine (doShotGoldCoin (number));
	}
	IEnumerator doShotGoldCoin(int number){
		// One cached wait object serves every 0.01 s step between gold coins, after an initial 0.5
		// s pause.
		WaitForSeconds wait01 = new WaitForSeconds (0.01f);
		yield return new WaitForSeconds (0.5f);
		for ( int loop = 0; loop < number; loop++ ) {
			float forceX = model_GV.rndFloat (-20f, 20f);
			float forceY = model_GV.rndFloat(10f, 15f);
			GameObject addedCoin = Instantiate (lootboxGoldCoinPrefab, container_goldCoin);
			addedCoin.transform.position = particleObj02.transform.position;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = obj_chest_loot.GOLD_COIN_VALUE;
			addedCoin.gameObject.SetActive (true);
			addedCoin.GetComponent<Rigidbody2D>().AddForce (new Vector2 (forceX, forceY));
			if ( endPanelCTL != null ) {
				endPanelCTL.myCTL.myAM.playSound (gold_appear_snd [model_GV.rndAry (gold_appear_snd.Length)]);
			} else if ( buyChestCTL != null ) {
				buyChestCTL.myAM.playSound (gold_appear_snd [model_GV.rndAry (gold_appear_snd.Length)]);
			}
			yield return wait01;
		}
	}
}

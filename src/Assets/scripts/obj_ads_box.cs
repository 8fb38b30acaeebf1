/*
 * Runs a tap-to-open ad reward box that bursts a random number of gold coins and then shows the
 * looted total. A press shrinks the box, and a release inside it starts the open animation and
 * effects. openFinish then disables the collider and spawns the coins one by one. Each coin holds
 * a reference back to this box and reports through addLootCoin. When the reported count reaches
 * the spawned total, lootFinish shows the localized message for six seconds and hands control back
 * to the result panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using I2.Loc;
using DG.Tweening;
using UnityEngine.UI;

public class obj_ads_box: MonoBehaviour, IPointerUpHandler, IPointerDownHandler {
	public ui_result_panel resultPanelCTL;
	public Animator myAnimator;
	public Transform myContainer;
	public bool bEnableClick = false;
	public AudioClip myOpenSound;
	private bool bIsPressed = false;

	public ParticleSystem particleBGLight01, particleBGLight02;
	public GameObject particleObj01, particleObj02;
	public GameObject clickItemEdge, btnSkip;
	public GameObject lootboxGoldCoinPrefab;

	public AudioClip[] gold_appear_snd;
	public GameObject container_loot_gold_number;
	public Text text_loot_gold_number;
	public DOTweenAnimation animate_text_loot_gold_number;
	public DOTweenAnimation animate_comic_talk;

	public int nTotalCoin = 0;
	public int nLootedCoin = 0;
	float gotItemWaitTimeCurrent = 0f;
	float gotItemWaitTimeTotal = 4f;
	public int MAX_COIN = 60;
	public int MIN_COIN = 20;
	public int COIN_VALUE = 1;

	void Start () {
	}
	
	void Update () {}

	public void openFinish(){
		particleObj02.SetActive (true);
		resultPanelCTL.myAM.playSound (resultPanelCTL.myAM.lootbox_open);
		transform.GetComponent<BoxCollider2D> ().enabled = false;
		StartCoroutine (openChestFinish ());
	}

	IEnumerator openChestFinish(){
		// The coin count is the rolled amount divided by each coin's value, so the shown sum stays
		// near the roll: a roll of 45 with COIN_VALUE 2 spawns 22 coins, and lootFinish reports
		// 44.
		nTotalCoin = model_GV.rndInt ( MIN_COIN, MAX_COIN ) / COIN_VALUE;
		for ( int loop = 0; loop < nTotalCoin; loop++ ) {
			float forceX = model_GV.rndFloat (-20f, 20f);
			float forceY = model_GV.rndFloat(20f, 30f);
			// Parented to this box and placed at the prefab's own position, so every coin starts
			// from one point and scatters by its random upward force.
			GameObject addedCoin = Instantiate (lootboxGoldCoinPrefab, transform);
			addedCoin.transform.position = lootboxGoldCoinPrefab.transform.position;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myAdbox = this;
			addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = COIN_VALUE;
			addedCoin.gameObject.SetActive (true);
			addedCoin.GetComponent<Rigidbody2D>().AddForce (new Vector2 (forceX, forceY));
			resultPanelCTL.myAM.playSound (gold_appear_snd [model_GV.rndAry (gold_appear_snd.Length)]);
			// With a 0.05 s stagger, 40 coins take about 2 s to come out.
			yield return new WaitForSeconds (0.05f);
		}
		particleObj02.GetComponent<ParticleSystem> ().Stop ();
		yield return new WaitForSeconds (1f);
		// The sprite fades over 1 s while particleObj02 is switched off at once.
		Tweener fadeTW = ShortcutExtensions43.DOFade (transform.GetComponent<SpriteRenderer> (), 0f, 1f);
		particleObj02.SetActive (false);
	}

	public void OnPointerUp(PointerEventData eventData){
		// Needs both a click-enabled state and a prior press on this box, so a release that began
		// elsewhere does nothing.
		if ( !bEnableClick || !bIsPressed )
			return;
		myContainer.localScale = Vector3.one;

		myAnimator.SetBool ("bOpen", true);
		// Cleared here so the box opens only once.
		bEnableClick = false;

		if (myOpenSound != null) {
			resultPanelCTL.myAM.playSound (myOpenSound);
		}
		particleBGLight01.Stop ();
		particleBGLight02.Stop ();
		particleObj01.SetActive (true);
		clickItemEdge.SetActive (false);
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

	public void addLootCoin(){
		nLootedCoin ++;

		// Equality, not greater-or-equal, means the finish starts only on the exact call where the
		// count meets the total.
		if ( nLootedCoin == nTotalCoin ) {
			StartCoroutine (lootFinish ());
		}
	}

	IEnumerator lootFinish(){
		yield return new WaitForSeconds (1f);
		string displaystring = ScriptLocalization.Get ("MESSAGE_LOOT_BOX_GOLD");
		// The message shows the value total, not the coin count.
		displaystring = displaystring.Replace ("<value>", (nTotalCoin * COIN_VALUE).ToString ());
		text_loot_gold_number.text = displaystring;
		animate_text_loot_gold_number.DOPlay ();
		animate_comic_talk.DOPlay ();
		container_loot_gold_number.SetActive (true);

		resultPanelCTL.myAM.playSound(resultPanelCTL.myAM.lootbox_label_gold_label_music, 1f);
		resultPanelCTL.myAM.playSound(resultPanelCTL.myAM.lootbox_label_gold_label);
		yield return new WaitForSeconds (6f);
		container_loot_gold_number.SetActive (false);
		resultPanelCTL.closeAdboxBackground();
	}
}

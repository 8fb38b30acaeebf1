/*
 * Runs the end-of-battle banner. Update fills the text background over one second, then slides
 * both text halves in and turns on the crash effect. Start picks a path from myCTL.bGotBonusChest:
 * without a chest the halves play "Exit" and the background fades after 7 s; with a chest,
 * endAnimate runs after 3.5 s. endAnimate either runs giveLootbox, which squeezes the labels
 * twice, opens them outward and spawns a lootbox copy, or goes straight to the result panel. If
 * myCTL is null, endAnimate loads the title scene instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class obj_end_symbol : MonoBehaviour {
	public ctl_pve_game myCTL;

	public RectTransform container_resultWindow;

	public Image textBackground;

	public DOTweenAnimation text_left, text_right;

	public CanvasGroup backgroundContainer;

	// text bg
	private float textBGFillCurrent;
	/// <summary>
	/// Seconds for the fill to go from 0 to 1; for example, after 0.5 s fillAmount is 0.5.
	/// </summary>
	private float textBGFillTime = 1.0f;

	// 爆炸特效
	public GameObject crashParticle;

	// 戰利品發放
	public GameObject text_bonus_lootbox;
	public GameObject smoke01, smoke02;
	public DOTweenAnimation animateCurveReference;
	public DOTweenAnimation textbg_fade;
	public GameObject text_coin;
	public ParticleSystem bonusLootboxTextShining01, bonusLootboxTextShining02;

	// state
	private bool bStartAnimate;
	/// <summary>
	/// Set by the first displayResultPanel call, so any later call returns at once.
	/// </summary>
	private bool bIsDisplayResultPanel;
	public Transform container_lootbox;

	// Use this for initialization
	void Start() {
		// 有戰利品時。先保留文字顯示
		if (!myCTL.bGotBonusChest) {
			// Invoke finds the method by its string name, so renaming playTextBGFade or endAnimate
			// silently breaks these calls.
			Invoke("playTextBGFade", 7f);

			text_left.DOPlayById("Exit");
			text_right.DOPlayById("Exit");
		}
		else {
			Invoke("endAnimate", 3.5f);
		}
	}

	public void playTextBGFade() {
		textbg_fade.delay = 0;
		textbg_fade.DOPlay();
	}
	
	// Update is called once per frame
	void Update() {
		if (!bStartAnimate) {
			textBGFillCurrent += Time.deltaTime;
			// Mathf.Lerp clamps its t to [0,1], so the fill stops at 1 once textBGFillTime has
			// passed.
			textBackground.fillAmount = Mathf.Lerp(0f, 1f, textBGFillCurrent/textBGFillTime);

			// The check uses 0.99 rather than 1, so it fires after about 0.99 s; setting
			// bStartAnimate first makes startAnimate run only once.
			if (textBackground.fillAmount >= 0.99f) {
				bStartAnimate = true;
				startAnimate();
			}
		}
	}

	void startAnimate() {
		text_left.DOPlayById("IN");
		text_right.DOPlayById("IN");

		crashParticle.SetActive(true);
	}

	public void endAnimate() {
		if (myCTL != null) {
			if (myCTL.bGotBonusChest) {
				StartCoroutine(giveLootbox());
			}
			else {
				displayResultPanel();
			}
		}
		else {
			model_GV.loadScene(model_GV.Scene_Title);
		}
	}

	public void displayResultPanel() {
		if (bIsDisplayResultPanel) {
			return;
		}
		bIsDisplayResultPanel = true;

		myCTL.displayResultPanel();

		// 因為文字下滑動畫執行時間較久。所以直接把黑背景刪掉。使用oldmmo原本的黑背景蓋住方式
		backgroundContainer.DOFade(0, 0.5f);

		// 移除金幣顯示，因為他會掛在右上角晃。其他顯示放著就好。GS會記住金額與順序，可往左補位
		text_coin.SetActive(false);
	}

	/// <summary>
	/// From endAnimate, the first smoke comes at 1 s and the second at 2 s. The label opens at 4 s,
	/// and the shine and lootbox drop follow at 5 s.
	/// </summary>
	IEnumerator giveLootbox() {
		yield return new WaitForSeconds(1);

		smoke01.SetActive(true);
		myCTL.myAM.playSound(myCTL.myAM.lootbox_cute_smoke);
		pushCenterLabel();

		yield return new WaitForSeconds(1);

		smoke02.SetActive(true);
		myCTL.myAM.playSound(myCTL.myAM.lootbox_cute_smoke);
		pushCenterLabel();

		yield return new WaitForSeconds(2);

		myCTL.myAM.playSound(myCTL.myAM.lootbox_label_appear);

		text_bonus_lootbox.transform.DOScaleX(1, 1.5f);
		// SetRelative makes each half move 1200 units from where it stands, opening the labels
		// outward in opposite directions.
		Tweener t1 = text_left.transform.DOLocalMoveX(-1200, 1.5f, false);
		t1.SetRelative();
		Tweener t2 = text_right.transform.DOLocalMoveX(1200, 1.5f, false);
		t2.SetRelative();

		yield return new WaitForSeconds(1);

		myCTL.myAM.playSound(myCTL.myAM.lootbox_label_appear_done);

		bonusLootboxTextShining01.Emit(1);
		bonusLootboxTextShining02.Emit(1);

		displaylootbox();
	}

	void pushCenterLabel() {
		// Each call nudges the halves 20 units toward the centre using the lootbox label's ease
		// curve; two calls move them 40 units in all.
		Tweener t1 = text_left.transform.DOLocalMoveX(-20, 0.5f);
		t1.SetRelative();
		t1.SetEase(text_bonus_lootbox.GetComponent<DOTweenAnimation>().easeCurve);

		Tweener t2 = text_right.transform.DOLocalMoveX(20, 0.5f);
		t2.SetRelative();
		t2.SetEase(text_bonus_lootbox.GetComponent<DOTweenAnimation>().easeCurve);
	}

	public void displaylootbox() {
		text_coin.SetActive(true);

		// Spawns a copy of container_lootbox under this object; the template itself stays
		// untouched.
		Transform boxObj = Instantiate(container_lootbox, transform);
		boxObj.localPosition = new Vector3(0, -400, 0);
		// With From(), the box starts at twice the result window's height and falls to y = -400
		// after the 0.5 s delay.
		Tweener t1 = boxObj.DOLocalMoveY(container_resultWindow.rect.height * 2, 1f, false);
		t1.From();
		t1.SetDelay(0.5f);
		t1.SetEase(animateCurveReference.easeCurve);

		myCTL.myAM.playSound(myCTL.myAM.lootboxFall, 1.25f);

		boxObj.gameObject.SetActive(true);
	}
}

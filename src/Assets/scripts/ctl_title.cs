/*
 * Drives the title screen. Start lays out tall screens, restores the saved background and gold,
 * initializes mobile ads if model_GV.bAdmobInitial is unset, and starts a timer that sends one
 * decorative slime across. setupStartAnimate drops the menu items in with staggered delays and
 * sounds, and enableStartButton then shows any pending popups before revealing the start button.
 * The start methods store the class and the saved extra-monster IDs in model_GV, fade out, and one
 * second later unload this scene for the loading screen. Other methods open panels, pages, ads,
 * the leaderboard and test shortcuts.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GoogleMobileAds.Api;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ctl_title : MonoBehaviour
{
	public AM_Title myAM;

	public Transform title_image;

	public Transform btn_leaderboard;
	public Transform btn_iap;
	public Transform text_coin;
	public Transform btn_option;
	public Transform btn_collection;
	public Transform backgroundZoom;
	public Transform btn_outsiderGate;
	public CanvasGroup btnContainer;
	public DOTweenAnimation animateCurve;

	public obj_moving_slime[] movingSlimeAry;

	public GameObject btn_startGame;
	public GameObject text_startGame;
	public ParticleSystem particle_tapToStart;

	private float backgroundScale = 0;

	public panel_Background_CTL bgCTL;
	public Image imageBackground;


	public GameObject obj_fadeOut;
	public panel_select_game_class gameModeCTL;


	public ui_panel_fade outsiderTransferPanel;
	public ui_panel_fade backgroundUnlockPanel;
	public ctl_guide_hint guideHintPanel;
	public ui_panel_fade googlePlayGamePanel;

	public RectTransform rootPanel;

	private RewardBasedVideoAd rewardBasedVideo;
	private InterstitialAd interstitial;
	bool bIsLoadingLeaderboard = false;

	// Use this for initialization
	void Start()
	{


		// Height over width: a 1080x2340 screen gives about 2.17, which is above 2.0, so the root
		// panel's rect is changed.
		float rationValue = ((float)Screen.height / (float)Screen.width);
		if (rationValue > 2.0f)
		{
			model_GV.SetRect(rootPanel,20,95,20,39);
		}

		model_GV.G_TrainGroundClass = GS.CHAR_CLASS.CLASS_FIGHTER;


		// The method is invoked by name, so renaming setMovingSlime stops this timer. The first
		// call comes after 4 s, then every 16 s.
		InvokeRepeating("setMovingSlime", 4.0f, 16.0f);

		int bgIdx = GS.getInt(GS.DB_INT_BACKGROUND_SETTING);

		// The saved setting is used directly as an index into bgSlotBtns, so it must lie within
		// that array.
		imageBackground.sprite = bgCTL.bgSlotBtns[bgIdx].mySprite.sprite;


		model_GV.G_CurrentGold = GS.getGold();

		if (!model_GV.bAdmobInitial)
		{
			MobileAds.Initialize(GS.appId);
			model_GV.bAdmobInitial = true;
		}

		admobTest();
	}



	/// <summary>
	/// Runs 2.5 s after setupStartAnimate, once the items have landed. Each popup flag is cleared
	/// as soon as its popup is shown, so each popup appears once.
	/// </summary>
	void enableStartButton()
	{
		if (GS.getBool(GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK))
		{
			backgroundUnlockPanel.enabelPanel();
			myAM.playSound(myAM.new_background_unlock);
			GS.saveBool(false,GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK);
		}

		if (GS.getBool(GS.DB_BOOL_GUIDE_FIRST_HINT))
		{
			guideHintPanel.displayGuideHint();
			GS.saveBool(false,GS.DB_BOOL_GUIDE_FIRST_HINT);
		}

		btn_startGame.SetActive(true);
		text_startGame.SetActive(true);

	}

	public void tapToStartEffect()
	{
		particle_tapToStart.Emit(2);
	}

	public void setupStartAnimate()
	{
		backgroundScale = backgroundZoom.localScale.x;


		// The target sits 120 px above the screen height. Used with From(), each item starts there
		// and falls to its layout position.
		float endY = (float)Screen.height + 120;

		// The drop is staggered: option, collection and coin at 0 s, leaderboard at 0.5 s, store
		// at 1 s, title at 1.5 s. The container fades in at 2 s.
		setUIFallAnimate(btn_option, endY, 0.0f, myAM.btnFallSnd01, true);
		setUIFallAnimate(btn_collection, endY, 0.0f, null, false);
		setUIFallAnimate(text_coin, endY, 0.0f, null, false);
		setUIFallAnimate(btn_leaderboard, endY, 0.5f, myAM.btnFallSnd02, true);
		setUIFallAnimate(btn_iap, endY, 1f, myAM.btnFallSnd03, true);
		setUIFallAnimate(title_image, endY, 1.5f, null, true);

		// The gate button is only animated and activated when the saved gate flag is open.
		if (GS.getBool(GS.DB_BOOL_OUTSIDER_GATE_OPEN))
		{
			setUIFallAnimate(btn_outsiderGate, endY, 1.5f, null, true);
		}




		var showAlpha01 = btnContainer.DOFade(1, 0.2f).SetDelay(2f);
		myAM.playBGMDelay(1.7f);
		Invoke("enableStartButton", 2.5f);

		var bgColor = backgroundZoom.GetComponent<Image>().DOColor(Color.white, 0.5f).SetDelay(1.5f);
	}

	/// <summary>
	/// Moves from yPos back to the current local Y over 0.5 s on animateCurve's curve, and plays
	/// the sound 0.2 s after the delay. It fades in a CanvasGroup if one is present and activates
	/// the object once the delay has passed.
	/// </summary>
	private void setUIFallAnimate(Transform t, float yPos, float startDelay, AudioClip snd, bool bgZoom)
	{
		var tween = t.DOLocalMoveY(yPos, 0.5f).From().SetEase(animateCurve.easeCurve).SetDelay(startDelay);

		if (snd != null)
		{
			myAM.playSound(snd,startDelay + 0.2f);
		}

		if (t.GetComponent<CanvasGroup>() != null)
		{
			// Reassigning tween only replaces the local reference; the move tween already created
			// keeps running.
			tween = t.GetComponent<CanvasGroup>().DOFade(1, 0.2f).SetDelay(startDelay);
		}

		StartCoroutine(enableAnimateObject(t, startDelay));
	}

	IEnumerator enableAnimateObject(Transform t, float delay)
	{
		yield return new WaitForSeconds(delay);
		t.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shuffles first so a random slime is picked, then restarts only the first ready one. If none
	/// is ready, nothing happens this cycle.
	/// </summary>
	void setMovingSlime()
	{
		model_GV.reshuffleArray(movingSlimeAry);
		foreach (obj_moving_slime mSlime in movingSlimeAry)
		{
			if (mSlime.isReady)
			{
				mSlime.resetUse();
				break;
			}
		}
	}


	public void displayGameModePanel()
	{
		gameModeCTL.displayGameStartPanel();
		displayHundredModeSelect();
	}


	private void displayHundredModeSelect()
	{
		// The roll picks one of three sounds: above 66 gives the first, above 33 up to 66 the
		// second, and the rest the third. For example, 50 plays btnFallSnd02.
		int diceRnd = model_GV.dice100();
		if (diceRnd > 66)
		{
			myAM.playSound(myAM.btnFallSnd01);
		}
		else if (diceRnd > 33)
		{
			myAM.playSound(myAM.btnFallSnd02);
		}
		else
		{
			myAM.playSound(myAM.btnFallSnd03);
		}
	}

	/// <summary>
	/// startComboMode, startAccuMode and startConsualMode each start the game with a fixed class:
	/// fighter, shaman and wizard.
	/// </summary>
	public void startComboMode()
	{
		startGame(GS.CHAR_CLASS.CLASS_FIGHTER);
	}

	public void startAccuMode()
	{
		startGame(GS.CHAR_CLASS.CLASS_SHAMAN);
	}

	public void startConsualMode()
	{
		startGame(GS.CHAR_CLASS.CLASS_WIZARD);
	}

	public void startPvPLocal()
	{
		model_GV.ePvpCombatMonID = model_pvp_monster.MON_ID.MON_001_BRAIN_LEECH;
		model_GV.loadScene(model_GV.Scene_PvP_Local);
	}

	public void startPvP()
	{
		model_GV.loadScene(model_GV.Scene_PvPMenu);
	}

	public void selectClass_Fighter()
	{
		model_GV.G_TrainGroundClass = GS.CHAR_CLASS.CLASS_FIGHTER;
	}

	public void selectClass_Shaman()
	{
		model_GV.G_TrainGroundClass = GS.CHAR_CLASS.CLASS_SHAMAN;
	}

	public void selectClass_Wizard()
	{
		model_GV.G_TrainGroundClass = GS.CHAR_CLASS.CLASS_WIZARD;
	}

	public void startGame(GS.CHAR_CLASS mode)
	{
		model_GV.G_TrainGroundClass = mode;
		// Copies the six saved extra-monster IDs, two for each of three tiers, into slots 0 to 5
		// before the scene changes.
		model_GV.slimeAdditionalIDArray[0] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_1);
		model_GV.slimeAdditionalIDArray[1] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_2);
		model_GV.slimeAdditionalIDArray[2] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_1);
		model_GV.slimeAdditionalIDArray[3] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_2);
		model_GV.slimeAdditionalIDArray[4] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_1);
		model_GV.slimeAdditionalIDArray[5] = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_2);

		obj_fadeOut.SetActive(true);
		// Gives the activated fade-out object one second before the scene switch.
		Invoke("doStartGame", 1f);
	}

	void doStartGame()
	{
		StartCoroutine(switchToLoadingScreen());
	}

	IEnumerator switchToLoadingScreen()
	{
		// Waits until the active scene has finished unloading, then has model_GV enter the loading
		// screen aimed at the PvE scene.
		yield return SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().buildIndex);
		model_GV.enterLoadingScreen(model_GV.Scene_PvE);
	}

	public void resetData()
	{
		GS.ResetData();
		model_GV.loadScene(model_GV.Scene_Logo);
	}

	public void reloadMainMenuForTestFunction()
	{
		model_GV.loadScene(model_GV.Scene_Title);
	}

	public void outsiderTransferBtn()
	{
		myAM.playSound(myAM.outsiderTransfer);
		outsiderTransferPanel.enabelPanel();
		// After 3 s the panel closes and the store page opens. obj_game_title also reaches this
		// method after the title falls.
		Invoke("outsiderTransferDone",3f);
	}

	public void outsiderTransferDone()
	{
		outsiderTransferPanel.disablePanel();
		openRuneRebirthStore();
	}

	public void openRuneRebirthStore()
	{
		Application.OpenURL("market://details?id=com.example.runerebirth");
	}

	public void twitterLink()
	{
		Application.OpenURL("https://mobile.twitter.com/ExampleStudio");
	}

	public void melvivioFB()
	{
		Application.OpenURL("https://m.facebook.com/ExampleStudio");
	}

	public void bahamutLink()
	{
		Application.OpenURL("http://m.gamer.com.tw/forum/B.php?bsn=25612&nl=1");
	}

	public void exitGame()
	{
		Application.Quit();
	}
	
	public void give1000Gold()
	{
		GS.addGold(1000);
	}

	/// <summary>
	/// Ad objects are only created and requested when GS.TEST_FLAG_ADMOB_DEBUG is set. showAD and
	/// showRewardAD use the objects made here.
	/// </summary>
	public void admobTest()
	{
		if (GS.TEST_FLAG_ADMOB_DEBUG)
		{
			interstitial = new InterstitialAd(GS.getInterstitialUnitId());
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);

			rewardBasedVideo = RewardBasedVideoAd.Instance;
			AdRequest request2 = new AdRequest.Builder().Build();
			rewardBasedVideo.LoadAd(request2, GS.getRewardUnitId());
		}
	}

	public void showAD()
	{
		// If no ad has loaded yet, a sound plays instead as feedback.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			myAM.playSound(myAM.lootboxFall);
		}
	}

	public void showRewardAD()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			myAM.playSound(myAM.lootboxFall);
		}
	}

	/// <summary>
	/// Each TEST_ method sets the hundred-mode level of the class stored in one saved slot. A slot
	/// holding 999 counts as empty and is skipped.
	/// </summary>
	public void TEST_setClass1Rank9()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_01);
		if (currentClass == 999)
		{
			return;
		}
		model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
	}

	public void TEST_setClass2Rank9()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_02);
		if (currentClass == 999)
		{
			return;
		}
		model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
	}

	public void TEST_setClass3Rank9()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_03);
		if (currentClass == 999)
		{
			return;
		}
		model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
	}


	public void TEST_setClass1Rank49()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_01);
		if (currentClass == 999)
		{
			return;
		}
		
		// Classes below level 10 are set to 9, and all others to 29. For example, level 12 becomes
		// 29 and level 40 drops to 29.
		if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass) < 10)
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
		}
		else
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 29);
		}

	}
	
	public void TEST_setClass2Rank49()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_02);
		if (currentClass == 999)
		{
			return;
		}
		
		if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass) < 10)
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
		}
		else
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 29);
		}
		
	}
	
	public void TEST_setClass3Rank49()
	{
		int currentClass = GS.getInt(GS.DB_INT_CLASS_03);
		if (currentClass == 999)
		{
			return;
		}
		
		if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass) < 10)
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 9);
		}
		else
		{
			model_GV.setPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)currentClass, 29);
		}
		
	}
	

	public void pressGooglePlayGameButton()
	{
		// Before the game service is initialized, a press starts authentication instead of opening
		// the panel.
		if(model_GV.gGCIsInit)
		{
			googlePlayGamePanel.enabelPanel();
		}
		else
		{
			GameCenter.gc_Authenticate();
		}
	}

	public void pressLogoutBtn()
	{
		GameCenter.gc_Logout();
	}

	public void btnLeaderboard()
	{
		// bIsLoadingLeaderboard blocks repeat presses for one second. The leaderboard UI itself
		// opens 0.4 s after the press.
		if (GS.TEST_FLAG_DISABLE_LEADERBOARD || bIsLoadingLeaderboard)
		{
			return;
		}
		StartCoroutine (doShow ());
		bIsLoadingLeaderboard = true;
		Invoke("enableBtn", 1f);
	}
	
	IEnumerator doShow()
	{
		yield return new WaitForSeconds (0.4f);
		GameCenter.gc_ShowLeaderboardUI(GameCenter.LeaderboardID.LID_COLLECTIONS);
	}

	void enableBtn()
	{
		bIsLoadingLeaderboard = false;
	}
	
}

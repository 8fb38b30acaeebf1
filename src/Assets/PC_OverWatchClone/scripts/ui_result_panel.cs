/*
 * Runs the end-of-round result screen. setupDisplay shows the stored best values, slides the
 * window in and starts displayCombatResult, which reveals score, combo and kill one at a time and
 * then calls enableEXPBar. Update then animates the experience bar each frame. When the bar
 * reaches the level-up threshold it raises the rank and runs the rank-up sequence, which ends in
 * giveChest. Otherwise it finishes by freeing resources, possibly showing an interstitial ad, and
 * enabling the button panel, which also saves records and reports scores. A completed rewarded
 * video, polled in Update, drops a loot box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ui_result_panel : MonoBehaviour {

    /// <summary>
    /// Every one-shot sound on this screen is played through this component.
    /// </summary>
    public AM_PvE myAM;
    public ctl_pve_game gameCTL;

    /// <summary>
    /// setupDisplay slides this window in from twice its own height above its resting position.
    /// </summary>
    public RectTransform container_resultWindow;

    public Text text_score_value;
    public Text text_combo_value;
    public Text text_kill_value;

    public Text text_score_best_value;
    public Text text_combo_best_value;  
    public Text text_kill_best_value;

    public Text text_score_new_record;
    public Text text_combo_new_record;
    public Text text_kill_new_record;

    public Text text_exp_value;
    public RectTransform image_exp_bar_empty;
    public Image image_exp_bar_fill;

    public obj_chest objChest;

    public Transform container_chest;
    public Transform container_lootbox;

    /// <summary>
    /// Only its easeCurve is read; the window, chest and loot box slide-ins all use that curve as
    /// their ease.
    /// </summary>
    public DOTweenAnimation animateCurveReference;
    public DOTweenAnimation animateCurveReference2;


    public AudioSource expBarSound;

    public DOTweenAnimation expBarJump;
    public ParticleSystem expBarSpark;

    public GameObject container_rankup;
    public TMPro.TextMeshProUGUI rankupMessage;
    public Image textBackground;
    /// <summary>
    /// Seconds elapsed in the rank-up text background fill; Update turns it into a fill of 0 to 1
    /// over textBGFillTime.
    /// </summary>
    private float textBGFillCurrent;
    private float textBGFillTime = 0.25f;
    public CanvasGroup buttonPanel;
    public ui_close_button replayBtnBackKey;
    public GameObject btn_statistic;

    public ParticleSystem rankupParticle;

    /// <summary>
    /// The meaning is inverted: while this is false, Update advances the background fill. It starts
    /// true, so nothing moves until doStartRankUpAnimate clears it, and Update sets it back once
    /// the fill passes 0.99.
    /// </summary>
    private bool bStartAnimate = true;

    /// <summary>
    /// Set only by pressSkipCaculateBtn. Each wait in displayCombatResult then ends once about 0.5
    /// s of it has been counted.
    /// </summary>
    public bool bSkipResultCaculation = false;
    public GameObject btn_skipResultCaculate;
    public CanvasGroup container_rankupText;

    public DOTweenAnimation chestFade;

    public GameObject obj_ChestItem;
    public Transform container_lootText;
    public Text text_lootType;
    public Text text_lootName;
    public Text text_goldValue;
    public obj_chest_loot lootCTL;

    // Reward AD Key

    GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    GoogleMobileAds.Api.InterstitialAd interstitial;

    /// <summary>
    /// Set when InitAdMob takes the interstitial path. While it is true, enableBtnPanel does not
    /// offer the rewarded video.
    /// </summary>
    bool bIsDisplayInterstitialAD = false;
    /// <summary>
    /// The three reward flags are set by playRewardAD and cleared by the ad callbacks and by
    /// Update. A reward is granted only when the ad was shown, has closed, and reported a reward.
    /// </summary>
    bool bRewardADIsPlaying = false;
    bool bRewardADIsPlayed = false;
    bool bRewardADComplete = false;

    public GameObject panel_outsiderWatcher;
    public GameObject text_coin;
    public GameObject obj_screenEdge;

    public GameObject obj_fadeOut;

    void Start()
    {

    }



    /// <summary>
    /// updateEXPStart gates the whole experience-bar part of Update. bUpdateEXPEnd marks that the
    /// bar reached its target without a level-up.
    /// </summary>
    private bool updateEXPStart = false;
    private bool bUpdateEXPEnd = false;

    /// <summary>
    /// Update overwrites this every frame with the bar sound's clip length, so the bar fill lasts
    /// exactly as long as the sound.
    /// </summary>
    private float value_change_duration = 0.25f;
    private float currentDur_ValueChange = 0.0f;
    private float currentValue = 0.0f;

    /// <summary>
    /// gStartScore is the stored EXP when the bar starts. gAddedScore is the amount animated in
    /// this pass. gRemainScore is the part beyond the level threshold. gLevelUpEXP is the EXP
    /// needed for the next rank.
    /// </summary>
    private int gStartScore = 0;
    private int gAddedScore = 0;
    private int gRemainScore = 0;
    private float gLevelUpEXP = 0;

    private bool bGotChest = false;

    private int playExpBarSound = 0;

    private float VALUE_CHANGE_MAX_DURATION = 2.0f;

    void Update()
    {
        if (!bStartAnimate)
        {
            // At 60 fps, the 0.25 s fill passes 0.99 after about 15 frames.
            textBGFillCurrent += Time.deltaTime;
            textBackground.fillAmount = Mathf.Lerp(0.0f, 1.0f, textBGFillCurrent / textBGFillTime);
            if (textBackground.fillAmount >= 0.99f)
            {
                bStartAnimate = true;
                showRankUpMessage();
            }
        }

        // Update polls these flags instead of acting inside the ad callbacks, so it does not
        // matter whether the closed or the rewarded event arrives first. Both flags are cleared
        // afterwards, so the counter, score report and loot box happen once per reward.
        if (bRewardADIsPlayed && !bRewardADIsPlaying && bRewardADComplete)
        {
            GS.addInt(1, GS.DB_INT_RECEIVE_OUTDISER_MSG);
            GameCenter.gc_ReportScore(GS.getInt(GS.DB_INT_RECEIVE_OUTDISER_MSG), GameCenter.LeaderboardID.LID_OUTSIDERMSG);
            displaylootbox();
            bRewardADComplete = false;
            bRewardADIsPlayed = false;
        }

        // Nothing below runs until enableEXPBar, through setUpdateEXPStart(true), turns the bar
        // on.
        if (!updateEXPStart)
        {
            return;
        }
        value_change_duration = expBarSound.clip.length;
        if (!bUpdateEXPEnd)
        {
            // The threshold is read again each frame, because the rank can change during the
            // animation.
            gLevelUpEXP = model_GV.getLevelUpExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass), model_GV.G_TrainGroundClass);

            currentDur_ValueChange += Time.deltaTime;
            // Lerp clamps its factor to 1, so the value stops exactly at the target. Example:
            // start 40, added 60, duration 2 s; after 1 s the value is 70.
            currentValue = Mathf.Lerp(gStartScore, gStartScore + gAddedScore, currentDur_ValueChange / value_change_duration);
            string tempS = currentValue.ToString("F0");
            // The label shows the value truncated to an integer over the threshold, for example
            // "70/100".
            text_exp_value.text =  (int)currentValue + "/" + gLevelUpEXP;
            image_exp_bar_fill.fillAmount = currentValue / gLevelUpEXP;

            if (playExpBarSound % 6 == 0)
            {
                playExpBarSound = 0;
            }
            playExpBarSound++;

            // This is checked before the reached-target branch. caculateRemainScore caps the
            // target at the threshold, so a level-up always lands here first: start 70, added 30,
            // threshold 100 reaches 100 and ranks up.
            if (currentValue >= gLevelUpEXP)
            {
                expBarJump.DORestart(false);
                expBarSpark.Play();
                myAM.playSound(myAM.rankUp);

                // The rank is raised before the unlock checks below, so they compare against the
                // new rank.
                model_GV.addPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass, 1);
                startRankUpAnimate();

                // The second-class talk flag is set when the new rank equals the unlock rank and
                // only one class is counted. The third-class flag requires the current class to
                // match the one stored under DB_INT_CLASS_02 and two classes counted.
                // doBtn_MainMenu reads both flags.
                if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass) == model_GV.UNLOCK_CLASS_RANK
                    && GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER) == 1)
                {
                    GS.saveBool(true, GS.DB_BOOL_SECOND_CLASS_TALK);
                }

                else if ((int)model_GV.G_TrainGroundClass == GS.getInt(GS.DB_INT_CLASS_02)
                          && model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass) == model_GV.UNLOCK_CLASS_RANK
                          && GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER) == 2)
                {
                    GS.saveBool(true, GS.DB_BOOL_THIRD_CLASS_TALK);
                }

                if (model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass) == model_GV.UNLOCK_BACKGROUND_RANK)
                {
                    GS.saveBool(true, GS.DB_BOOL_NEW_BACKGROUND_IS_UNLOCK);
                }

                // Stored EXP restarts at 0 and the bar is stopped. gAddedScore keeps the overflow
                // from caculateRemainScore, but it is not animated until setUpdateEXPStart(true)
                // is called again.
                model_GV.setPlayerExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass, 0);
                currentDur_ValueChange = 0.0f;
                currentValue = 0.0f;
                setUpdateEXPStart(false);
                gAddedScore = gRemainScore;
            }
            else if ((int)currentValue == gStartScore + gAddedScore)
            {
                bUpdateEXPEnd = true;
                model_GV.setPlayerExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass, (int)currentValue);
            }
            
        }
        else
        {
            // This branch runs once: clearing updateEXPStart makes the next frame return early.
            setUpdateEXPStart(false);
            if (bGotChest)
            {
                giveChest();
            }
            else
            {
                StartCoroutine(releaseResourceAndDisplayBtnPanel());
            }
            
        }
    }

    /// <summary>
    /// These objects are destroyed before unused assets are unloaded.
    /// </summary>
    public GameObject[] objToRelease;

    IEnumerator releaseResourceAndDisplayBtnPanel()
    {
        for (int i = 0; i < objToRelease.Length; i++)
        {
            GameObject.DestroyObject(objToRelease[i]);
        }

        // The wait polls every 0.1 s and stops at completion or once progress reaches 0.9.
        AsyncOperation ao = Resources.UnloadUnusedAssets();
        while (!ao.isDone)
        {
            if (ao.progress >= 0.9f)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }


        // interstitial is null when InitAdMob took the rewarded-video path or was never called;
        // the ad counter still grows by one.
        if (interstitial == null)
        {
            GS.addInt(1, GS.DB_INT_ADS_COUNT);
            enableBtnPanel();
            yield break;
        }
        else
        {
            if (interstitial.IsLoaded())
            {
                // The ad is shown only when the counter is at least 1 and the ad-removed flag is
                // false. The counter then restarts at 0. With ads loading normally, games
                // alternate: counter 0 takes the rewarded path and ends at 1, so the next game
                // loads and shows an interstitial.
                if (GS.getInt(GS.DB_INT_ADS_COUNT) >= 1 && !GS.getBool(GS.DB_BOOL_AD_REMOVED))
                {
                    interstitial.Show();
                    
                    GS.saveInt(0, GS.DB_INT_ADS_COUNT);
                    // Invoke looks the method up by name, so renaming enableBtnPanel breaks this
                    // delayed call.
                    Invoke("enableBtnPanel", 1.0f);
                }
                else
                {
                    GS.addInt(1, GS.DB_INT_ADS_COUNT);
                    enableBtnPanel();
                }
            }
            else
            {
                GS.addInt(1, GS.DB_INT_ADS_COUNT);
                enableBtnPanel();
            }
        }
    }

    /// <summary>
    /// Caps the animated amount so the bar stops at the threshold. Example: threshold 100, start
    /// 70, added 50 gives remainder 20 and added 30. When the sum does not exceed the threshold,
    /// gRemainScore keeps its earlier value.
    /// </summary>
    void caculateRemainScore()
    {
        gLevelUpEXP = model_GV.getLevelUpExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass), model_GV.G_TrainGroundClass);
        gStartScore = model_GV.getPlayerExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass);
        if (gStartScore + gAddedScore > gLevelUpEXP)
        {
            gRemainScore = (gStartScore + gAddedScore) - (int)gLevelUpEXP;
            gAddedScore = gAddedScore - gRemainScore;
        }
    }

    /// <summary>
    /// caculateRemainScore must run before setUpdateEXPStart, because the bar sound plays only when
    /// the capped gAddedScore is above 0. The rank-up container is also hidden and reset here.
    /// </summary>
    public void enableEXPBar()
    {
        int tempLv = model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass);

        // The rank number is wrapped in a size tag, so it renders larger than the class name.
        string tempS = model_GV.getClassName(model_GV.G_TrainGroundClass) + " <size=60>" + I2.Loc.ScriptLocalization.Get("TEXT_FIELD_RANK") + tempLv.ToString() 
                        + "</size>";
        text_charlv.text = tempS;

        caculateRemainScore();

        setUpdateEXPStart(true);
        bUpdateEXPEnd = false;
        container_rankup.GetComponent<CanvasGroup>().alpha = 0.0f;
        container_rankup.SetActive(false);
        rankupMessage.alpha = 0.0f;
        textBackground.fillAmount = 0.0f;
    }

    void setUpdateEXPStart(bool sw)
    {
        updateEXPStart = sw;
        // The sound restarts from its beginning only when sound is on, the bar is starting, and
        // there is EXP to add.
        if (GS.soundIsOn() && sw && gAddedScore > 0)
        {
            expBarSound.time = 0;
            expBarSound.Play();
        }
    }

    void unlockChest()
    {
        objChest.GetComponent<DOTweenAnimation>().DOPlay();
    }

    public void chestReady()
    {
        // Makes the chest clickable and clears any tint by setting its sprite color to white.
        objChest.GetComponent<obj_chest>().bEnableClick = true;
        objChest.GetComponent<SpriteRenderer>().color = Color.white;
    }

    public Text text_charlv;

    public void setupDisplay()
    {
        obj_screenEdge.SetActive(false);

        // The stored bests are shown here, before enableBtnPanel can overwrite them.
        text_score_best_value.text = GS.getInt(GS.getHighScoreString(model_GV.G_TrainGroundClass)).ToString();
        text_combo_best_value.text = GS.getInt(GS.getHighComboString(model_GV.G_TrainGroundClass)).ToString();
        text_kill_best_value.text = GS.getInt(GS.getHighKillString(model_GV.G_TrainGroundClass)).ToString();

        gameObject.SetActive(true);
        text_score_value.text = "0";
        text_combo_value.text = "0";
        text_kill_value.text = "0";
        gAddedScore = model_GV.G_currentGameScore;

        int tempLv = model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass);
        string tempS = model_GV.getClassName(model_GV.G_TrainGroundClass) + " <size=60>" + I2.Loc.ScriptLocalization.Get("TEXT_FIELD_RANK") + tempLv.ToString()
                        + "</size>";
        text_charlv.text = tempS;

        gLevelUpEXP = model_GV.getLevelUpExp(GS.GAME_MODE.MODE_HUNDRED, tempLv, model_GV.G_TrainGroundClass);  
        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_RANK_UP_TEST))
        {
            // While the rank-up test flag is set, the round adds exactly one level's EXP, forcing
            // a rank-up.
            gAddedScore = (int)gLevelUpEXP;
        }

        text_exp_value.text = model_GV.getPlayerExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass) + "/" + gLevelUpEXP;
        // The bar starts at the stored EXP divided by the threshold, for example 40/100 fills to
        // 0.4.
        image_exp_bar_fill.fillAmount = model_GV.getPlayerExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass) / gLevelUpEXP ;

        // From() makes the window start at twice its height and move to its current position: a
        // 0.5 s delay, then 1 s of movement.
        Tweener t = container_resultWindow.DOLocalMoveY(container_resultWindow.rect.height * 2.0f, 1.0f).From();
        t.SetDelay(0.5f);
        t.SetEase(animateCurveReference.easeCurve);
        // The appear sound plays at 0.9 s, while the window is still moving.
        Invoke("playResultWindowSound", 0.9f);
        StartCoroutine(displayCombatResult());
    }

    public void resetData()
    {
        // Returns to the logo scene through model_GV.loadScene.
        model_GV.loadScene(model_GV.Scene_Logo);
    }


    // Sounds
    void playResultWindowSound()
    {
           // Called by name through Invoke in setupDisplay.
           myAM.playSound(myAM.resultWindowAppear);
    }


    public void playResultTextSound()
    {
        myAM.playSound(myAM.resultTextAppear);
    }

    void updateDBValue(GS.CHAR_CLASS c)
    {      
        string totalKill = GS.getTotalKillString(c);
        string highScore = GS.getHighScoreString(c);
        string highCombo = GS.getHighComboString(c);
        string highKill = GS.getHighKillString(c);
    }

    /// <summary>
    /// Four counted waits (3 s, then 2.5 s three times) separate the score, combo and kill reveals
    /// and the EXP bar, about 10.5 s in total. Time is summed in 0.1 steps, one per
    /// WaitForSeconds(0.1f). After a skip, a wait already past 0.5 ends at its next check.
    /// </summary>
    IEnumerator displayCombatResult()
    {
        btn_skipResultCaculate.SetActive(true);
        float waitTime = 3.0f;
        float currentWaitTime = 0.0f;
        while (currentWaitTime < waitTime)
        {
            if (bSkipResultCaculation)
                waitTime = 0.5f;

            currentWaitTime += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }


        // The stored best is read before enableBtnPanel saves any new record, so the comparison
        // uses the previous best.
        text_score_value.GetComponent<ui_count_text>().setValue(model_GV.G_currentGameScore, 2, GS.getInt(GS.getHighScoreString(model_GV.G_TrainGroundClass)), text_score_best_value, text_score_new_record);
        
        waitTime = 2.5f; 
        currentWaitTime = 0.0f;
        while (currentWaitTime < waitTime)
        {
            if (bSkipResultCaculation)
                waitTime = 0.5f;

            currentWaitTime += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        text_combo_value.GetComponent<ui_count_text>().setValue(model_GV.G_currentGameHighCombo, 2, GS.getInt(GS.getHighComboString(model_GV.G_TrainGroundClass)), text_combo_best_value, text_combo_new_record);


        waitTime = 2.5f;
        currentWaitTime = 0.0f;
        while (currentWaitTime < waitTime)
        {
            if (bSkipResultCaculation)
                waitTime = 0.5f;

            currentWaitTime += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }     
        text_kill_value.GetComponent<ui_count_text>().setValue(model_GV.G_currentGameKill, 2, GS.getInt(GS.getHighKillString(model_GV.G_TrainGroundClass)), text_kill_best_value, text_kill_new_record);

        waitTime = 2.5f;
        currentWaitTime = 0.0f;
        while (currentWaitTime < waitTime)
        {
            if (bSkipResultCaculation)
                waitTime = 0.5f;

            currentWaitTime += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        // The skip button is hidden before the EXP bar starts, so a skip affects only the reveal
        // waits.
        btn_skipResultCaculate.SetActive(false);
        
        enableEXPBar();
        
    }

    public void enableBtnPanel()
    {
        btn_statistic.SetActive(true);
        buttonPanel.DOFade(1, 0.5f);
        buttonPanel.interactable = true;
        replayBtnBackKey.registerMe();

        // Each record is saved and reported only when the round value is strictly higher. The
        // total kill count is always added to and then reported.
        if (GS.getInt(GS.getHighScoreString(model_GV.G_TrainGroundClass)) < model_GV.G_currentGameScore)
        {
            GS.saveInt(model_GV.G_currentGameScore, GS.getHighScoreString(model_GV.G_TrainGroundClass));
            GameCenter.gc_ReportScore(model_GV.G_currentGameScore, GS.getHighScoreLeaderboardID(model_GV.G_TrainGroundClass));
        }

        if (GS.getInt(GS.getHighComboString(model_GV.G_TrainGroundClass)) < model_GV.G_currentGameHighCombo)
        {
            GS.saveInt(model_GV.G_currentGameHighCombo, GS.getHighComboString(model_GV.G_TrainGroundClass));
            GameCenter.gc_ReportScore(model_GV.G_currentGameHighCombo, GS.getHighComboLeaderboardID(model_GV.G_TrainGroundClass));
        }

        if (GS.getInt(GS.getHighKillString(model_GV.G_TrainGroundClass)) < model_GV.G_currentGameKill)
        {
            GS.saveInt(model_GV.G_currentGameKill, GS.getHighKillString(model_GV.G_TrainGroundClass));       
            GameCenter.gc_ReportScore(model_GV.G_currentGameKill, GS.getHighKillLeaderboardID(model_GV.G_TrainGroundClass));
        }     

        GS.addInt(model_GV.G_currentGameKill, GS.getTotalKillString(model_GV.G_TrainGroundClass));

        int totalKill = GS.getInt(GS.getTotalKillString(model_GV.G_TrainGroundClass));
        GameCenter.gc_ReportScore(totalKill, GS.getTotalKillLeaderboardID(model_GV.G_TrainGroundClass));

        // The rewarded-video offer appears only when that ad was set up and loaded, and this
        // screen did not take the interstitial path.
        if (rewardBasedVideo != null && !bIsDisplayInterstitialAD && rewardBasedVideo.IsLoaded())
        {
            panel_outsiderWatcher.SetActive(true);
        }
    }

    public void btn_Replay()
    {
        // The fade-out gets one second before the scene changes; the delayed method is found by
        // name.
        obj_fadeOut.SetActive(true);
        Invoke("doBtn_Replay", 1.0f);
    }

    void doBtn_Replay()
    {
        model_GV.loadScene(model_GV.Scene_PvE);
    }



    public void btn_MainMenu()
    {
        obj_fadeOut.SetActive(true);
        Invoke("doBtn_MainMenu", 1.0f);    
    }

    void doBtn_MainMenu()
    {
        // If a level-up set a class talk flag, the main menu goes to the guide scene. Otherwise
        // the active scene is unloaded before the title loading screen starts.
        if (GS.getBool(GS.DB_BOOL_SECOND_CLASS_TALK) || GS.getBool(GS.DB_BOOL_THIRD_CLASS_TALK))
        {           
            model_GV.enterLoadingScreen(model_GV.Scene_Guide);
        }
        else
        {
            StartCoroutine(switchToLoadingScreen());
        }
    }

    IEnumerator switchToLoadingScreen()
    {
        yield return SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        model_GV.enterLoadingScreen(model_GV.Scene_Title);
    }

    void startRankUpAnimate()
    {
        // The rank text is made fully visible again, because giveChest fades it out. The message
        // has "<rank>" replaced with the rank already raised in Update.
        container_rankupText.alpha = 1.0f;
        container_rankup.GetComponent<CanvasGroup>().alpha = 0.0f;
        container_rankup.SetActive(true);
        container_rankup.GetComponent<CanvasGroup>().DOFade(1, 0.5f);
        rankupMessage.alpha = 0.0f;
        string tempS = I2.Loc.ScriptLocalization.Get("MESSAGE_RANK_UP");
        int tempLv = model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, model_GV.G_TrainGroundClass);
        tempS = tempS.Replace("<rank>", tempLv.ToString());
        rankupMessage.text = tempS;
        textBackground.fillAmount = 0.0f;
        StartCoroutine(doStartRankUpAnimate());
    }

    /// <summary>
    /// Timeline from the start: at 0.5 s the background fill starts in Update; at 2.0 s the message
    /// fades in and scales to 1.4; at 2.2 s 15 particles burst; at 5.0 s the chest is given.
    /// </summary>
    IEnumerator doStartRankUpAnimate()
    {
        yield return new WaitForSeconds(0.5f);      
        textBGFillCurrent = 0.0f;
        bStartAnimate = false;
        yield return new WaitForSeconds(1.5f);
        rankupMessage.DOFade(1, 0.25f);
        rankupMessage.DOScale(1.4f, 0.4f).SetEase(rankupMessage.GetComponent<DOTweenAnimation>().easeCurve);
        yield return new WaitForSeconds(0.2f);
        rankupParticle.Emit(15);
        yield return new WaitForSeconds(2.8f);
        giveChest();

    }

    public void giveChest()
    {
        text_coin.SetActive(true);

        // Each call creates a new copy of the chest under the rank-up container and keeps only the
        // newest in addedCollectionChest. The copy drops from twice the window height to local y
        // -400.
        addedCollectionChest = Instantiate(container_chest, container_rankup.transform);
        addedCollectionChest.localPosition = new Vector3(0.0f, -400.0f, 0.0f);
        Tweener t = addedCollectionChest.DOLocalMoveY((container_resultWindow.rect.height * 2.0f), 1.0f).From();
        t.SetDelay(0.5f);
        t.SetEase(animateCurveReference.easeCurve);
        myAM.playSound(myAM.chestFall, 1.25f);

        // The rank-up text fades out after 1.25 s, once the chest drop has begun.
        container_rankupText.DOFade(0, 0.5f).SetDelay(1.25f);

        addedCollectionChest.gameObject.SetActive(true);
        // The loot item stays hidden until displayLootItem shows it after the chest opens.
        obj_ChestItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// openChest fires coins from this copy, so giveChest or giveMimicChest must have run first.
    /// </summary>
    private Transform addedCollectionChest;

    /// <summary>
    /// Unlike giveChest, this version tweens in world space, from yPos + 1, with an InBack ease and
    /// a 0.25 s delay, and leaves the rank-up text alone.
    /// </summary>
    public void giveMimicChest(float yPos)
    {
        addedCollectionChest = Instantiate(container_chest, container_rankup.transform);
        addedCollectionChest.localPosition = new Vector3(0.0f, -400.0f, 0.0f);
        Tweener t = addedCollectionChest.DOMoveY((yPos + 1.0f), 1.0f).From();
        t.SetDelay(0.25f);
        t.SetEase(Ease.InBack);
        myAM.playSound(myAM.chestFall, 1.25f);

        addedCollectionChest.gameObject.SetActive(true);
        obj_ChestItem.gameObject.SetActive(false);
    }



    void playChestFallSound()
    {
        myAM.playSound(myAM.chestFall);
    }

    void showRankUpMessage()
    {
    }

    public void pressSkipCaculateBtn()
    {
        // Read in displayCombatResult's wait loops; it is never reset in this class.
        bSkipResultCaculation = true;
    }

    // Loot Item Display

    public void openChest(float yPos)
    {
        // Loot is chosen, shown, granted and the collection count is reported, in that order. For
        // gold, lootID is the amount itself. The coin count is that amount divided by
        // GOLD_COIN_VALUE with integer division, so any remainder fires no coin.
        obj_chest_loot.lootType lootTypeID = lootCTL.getLootType(0);
        int lootID = lootCTL.getLootIDByType(lootTypeID);
        lootCTL.setLootImageByID(lootID, lootTypeID);
        lootCTL.giveLoot(lootID, lootTypeID);
        GameCenter.gc_ReportScore(GS.getTotalCollectionNumber(), GameCenter.LeaderboardID.LID_COLLECTIONS);
        if (lootTypeID == obj_chest_loot.lootType.LT_GOLD)
        {
            text_goldValue.enabled = true;
            text_lootType.gameObject.SetActive(false);
            text_lootName.enabled = false;
            text_goldValue.text = "x" + lootID.ToString();
            addedCollectionChest.GetComponentInChildren<obj_chest>().shotGoldCoin(lootID / obj_chest_loot.GOLD_COIN_VALUE);
        }

        else
        {
            text_goldValue.enabled = false;
            text_lootType.gameObject.SetActive(true);
            text_lootName.enabled = true;
            text_lootType.text = lootCTL.getLootTypeName(lootID, lootTypeID);
            text_lootName.text = lootCTL.getLootNameByID(lootID, lootTypeID);

            if (lootTypeID == obj_chest_loot.lootType.LT_MONSTERBOOK_STORY || lootTypeID == obj_chest_loot.lootType.LT_WORLDSTORY)
            {
                // Story loot still fires a few decorative coins, from a random value in the 80 to
                // 140 range divided by GOLD_COIN_VALUE.
                addedCollectionChest.GetComponentInChildren<obj_chest>().shotGoldCoin((model_GV.rndInt(80, 140)) / obj_chest_loot.GOLD_COIN_VALUE);
            }
        }
        // The loot item is placed at world x 0, the given y, and z 0.
        obj_ChestItem.transform.position = new Vector3(0, yPos, 0);
        StartCoroutine(displayLootItem());
    }

    IEnumerator displayLootItem()
    {
        // After 0.7 s the item appears and replays its animation. The text stays at zero scale
        // until its own animation restarts 1 s later.
        yield return new WaitForSeconds(0.7f);
        container_lootText.localScale = Vector3.zero;
        obj_ChestItem.gameObject.SetActive(true);
        obj_ChestItem.GetComponent<DOTweenAnimation>().DORestart(false);
        yield return new WaitForSeconds(1.0f);
        container_lootText.GetComponent<DOTweenAnimation>().DORestart(false);
    }


    // Admob

    public void InitAdMob()
    {

        // This uses the same condition as releaseResourceAndDisplayBtnPanel, so an interstitial is
        // loaded only for games where it will be shown. Otherwise rewardBasedVideo is set, which
        // enableBtnPanel needs before it offers the reward.
        if (GS.getInt(GS.DB_INT_ADS_COUNT) >= 1 && !GS.getBool(GS.DB_BOOL_AD_REMOVED))
        {
            bIsDisplayInterstitialAD = true;
            interstitial = new GoogleMobileAds.Api.InterstitialAd(GS.getInterstitialUnitId());

            // Create an empty ad request.
            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
        else
        {
            rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
                .Build();
            rewardBasedVideo.LoadAd(request, GS.getRewardUnitId());
        }
    }

    public void playRewardAD()
    {       
        // The flags are set before Show, so Update waits for both the closed and the rewarded
        // events before granting anything.
        bRewardADIsPlaying = true;
        bRewardADIsPlayed = true;
        bRewardADComplete = false;
        rewardBasedVideo.Show();
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Closing alone grants nothing; bRewardADComplete must also have been set by the rewarded
        // event.
        bRewardADIsPlaying = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        bRewardADComplete = true;
    }
    
    public void displaylootbox()
    {
        // Like giveChest, but it drops the loot-box prefab, keeps no reference to it, and plays
        // the loot-box sound.
        displayAdboxBackground();
        text_coin.SetActive(true);
        

        Transform tempLootContainer = Instantiate(container_lootbox, container_rankup.transform);
        tempLootContainer.localPosition = new Vector3(0.0f, -400.0f, 0.0f);
        Tweener t = tempLootContainer.DOLocalMoveY((container_resultWindow.rect.height * 2.0f), 1.0f).From();
        t.SetDelay(0.5f);
        t.SetEase(animateCurveReference.easeCurve);
        myAM.playSound(myAM.lootboxFall, 1.25f);

        tempLootContainer.gameObject.SetActive(true);
    }

    void displayAdboxBackground()
    {
        // The shared rank-up container is reused as the loot-box backdrop, faded in from alpha 0.
        container_rankup.GetComponent<CanvasGroup>().alpha = 0.0f;
        container_rankup.SetActive(true);
        container_rankup.GetComponent<CanvasGroup>().DOFade(1, 0.5f);
        
    }

    public void closeAdboxBackground() 
    {
        // Assigning onComplete replaces any earlier completion callback; the container is
        // deactivated only after the 0.5 s fade ends.
        container_rankup.GetComponent<CanvasGroup>().DOFade(0, 0.5f).onComplete = (disableAdboxBackground);
    }

    void disableAdboxBackground()
    {
        container_rankup.SetActive(false);
        
    }
}

/*
 * Plays the intro before a PvE round: a mode label, a typed player title, a hint pause and a
 * 3-2-1-start countdown that ends by starting the game. Start picks the mode text and schedules
 * the title and the mode animation. Sound_TextRun, Sound_Countdown and Sound_StartGame add sound
 * and effects at their moments, and Sound_TextRun launches countDownAnimate. That coroutine waits
 * on the hint timer, which the skip button cuts short, then steps through the countdown, calls
 * myCTL.startGame, fades the overlay and destroys this object.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class obj_start_symbol : MonoBehaviour {

    public ctl_pve_game myCTL;
    public Image image_background;
    public Image image_blackBG;
    public TextMeshProUGUI text_mode;
    public Text text_title;
    public AM_PvE myAM;
    public CanvasGroup container_badget;
    public TextMeshProUGUI text_countdown_03;
    public TextMeshProUGUI text_countdown_02;
    public TextMeshProUGUI text_countdown_01;
    public TextMeshProUGUI text_countdown_Start;
    public Image textBackground;
    public ParticleSystem particle_WindowShatter;
    public Camera mainCamera;
    public Text text_bonusTimeHint;
    /// <summary>
    /// Elapsed and allowed hint time in seconds; the countdown waits until elapsed time reaches the
    /// allowed 3 s, or 0 after a skip.
    /// </summary>
    private float bonusTimeComboHintTimeCurrent = 0f;
    private float bonusTimeComboHintTimeTotal = 3f;
    public bool bStartAnimate;
    public ParticleSystem modeTextSpark;
    public ParticleSystem modeTextSpark2;
    public ParticleSystem countdownSmoke;

    public Button skipBtn;

    // Use this for initialization
    void Start () {

        //if guider
        if (!GS.getBool(GS.DB_BOOL_GUIDE_FIRST_COMBAT))
        {
            // Until the first combat guide is done, the starter label wins over the class labels;
            // a class other than these three leaves the text unchanged.
            text_mode.text = ScriptLocalization.Get("SINGLEPLAYER_STARTER", true, 0, true, false, null, null);
        }
        else if (model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_SHAMAN)
        {
            text_mode.text = ScriptLocalization.SINGLEPLAYER_SHAMAN;
        }
        else if (model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_FIGHTER)
        {
            text_mode.text = ScriptLocalization.SINGLEPLAYER_FIGHTER;
        }
        else if (model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_WIZARD)
        {
            text_mode.text = ScriptLocalization.SINGLEPLAYER_WIZARD;
        }


        //effect
        Tweener t1 = text_title.DOText(model_GV.getPlayerTitle(model_GV.G_TrainGroundClass), 0.5f, true);
        
        // Title typing and its sound both start 1.25 s in, and the mode animation follows at 2 s.
        t1.SetDelay(1.25f);
        Invoke("playTitleSound", 1.25f);
        
        Invoke("startAnimate", 2f);

    }

    public void playTitleSound()
    {
        myAM.playSound(myAM.title_appear);
    }

    void startAnimate()
    {
        text_mode.GetComponent<DOTweenAnimation>().DOPlay();
    }

    public void endAnimate()
    {
        image_background.gameObject.SetActive(false);
        myCTL.startGame();
    }
    

    public void Sound_BadgetFall()
    {
        myAM.playSound(myAM.startSymbolBadgetFall);
    }

    public void Sound_TextRun()
    {
        myAM.playSound(myAM.startSymbolTextRun);
        text_bonusTimeHint.enabled = true;
        // Skipping only becomes possible once the hint is showing.
        skipBtn.interactable = true;

        modeTextSpark.Emit(3);
        modeTextSpark2.Emit(10);

        StartCoroutine(countDownAnimate());
        
    }

    public void Sound_Countdown()
    {
        myAM.playSound(myAM.startCountdown);
        textBackground.transform.DOShakePosition(0.25f, 50.0f, 10, 90, false, true);
        countdownSmoke.Emit(5);

    }

    public void Sound_StartGame()
    {
        textBackground.transform.DOShakeRotation(0.1f, 90f, 10, 90, true);
        myAM.playSound(myAM.startGame);
        myAM.playBGMDelay(1,0.5f);
        countdownSmoke.Emit(8);

    }

    public void pressSkiPBonusTimeComboHintBtn()
    {
        // Setting the limit to 0 ends the wait loop at its next check, within about 0.1 s.
        bonusTimeComboHintTimeTotal = 0f;
    }
    IEnumerator countDownAnimate()
    {
        // Steps in 0.1 s increments, so the full 3 s hint takes about 30 waits.
        while (bonusTimeComboHintTimeCurrent < bonusTimeComboHintTimeTotal)
        {
            bonusTimeComboHintTimeCurrent += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        skipBtn.gameObject.SetActive(false);
        

        //mini yield
        container_badget.gameObject.SetActive(false);

        // Each number turns white and scales to 1 in 0.3 s, playing its sound when the scaling
        // ends. The numbers are 0.75 s apart, so Start appears 2.25 s after the hint ends.
        text_countdown_03.color = Color.white;
        Tweener t1 = text_countdown_03.transform.DOScale(1f, 0.3f);
        t1.onComplete = Sound_Countdown;
        t1.SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.75f);
        text_countdown_03.enabled = false;

        text_countdown_02.color = Color.white;
        Tweener t2 = text_countdown_02.transform.DOScale(1f, 0.3f);
        t2.onComplete = Sound_Countdown;
        t2.SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.75f);
        text_countdown_02.enabled = false;

        text_countdown_01.color = Color.white;
        Tweener t3 = text_countdown_01.transform.DOScale(1f, 0.3f);
        t3.onComplete = Sound_Countdown;
        t3.SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.75f);
        text_countdown_01.enabled = false;

        text_countdown_Start.color = Color.white;
        Tweener t4 = text_countdown_Start.transform.DOScale(1f, 0.3f);
        t4.onComplete = Sound_StartGame;
        t4.SetEase(Ease.Linear);        
        yield return new WaitForSeconds(0.4f);

        mainCamera.DOShakePosition(0.2f, 3.0f, 10, 90, true);
        textBackground.gameObject.SetActive(false);
        particle_WindowShatter.Emit(20);
        

        GetComponent<Image>().DOFade(0.0f, 2f);
        image_blackBG.DOFade(0, 2f);

        // The overlay images stop catching clicks, so input reaches the game while they fade.
        image_blackBG.raycastTarget = false;
        image_background.raycastTarget = false;
        // The game starts 0.4 s after Start appears; the start text fades 1 s later, and the
        // background hides 2 s after that.
        myCTL.startGame();

        yield return new WaitForSeconds(1f);

        text_countdown_Start.DOFade(0, 1f);

        yield return new WaitForSeconds(2f);
        image_background.gameObject.SetActive(false);

        // Removed 2 s later, well after the 2 s fades have ended.
        Object.DestroyObject(this.gameObject, 2f);


    }
}

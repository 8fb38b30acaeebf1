/*
 * Moves a clickable watcher icon between anchor transforms and offers a rewarded ad when it is
 * clicked. Update adds up time, and once that passes a countdown, changeWatcherPos picks a
 * different anchor, draws a new countdown between 4 and 8 seconds and starts a coroutine that
 * zooms out, reparents, zooms in, spins and shows two speech texts. clickWatcher opens the ask
 * panel and sets a flag that freezes the timer. cancelWatchAD clears that flag, while startWatchAD
 * hides the watcher and hands off to resultPanel. pauseOutsiderMove and resumeOutsiderMove freeze
 * and release the timer through a second flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;
using System.Collections;

public class outsiderWatcherPanel : MonoBehaviour
{
    public Transform oOutsiderWatcher;
    public Transform oOutsiderWatcherImage;
    public ui_panel_fade askADPanel;
    public Text askADDescription;
    public Transform[] watcherPosArray;
    public ParticleSystem particle_WatcherFirstAppear;
    public ParticleSystem particle_WatcherAppear;
    public Text textSpeak01;
    public Text textSpeak02;
    public DOTweenAnimation watcherTween;
    public AudioClip watcherAppearSnd;
    public AudioClip watcherDisappearSnd;
    public ui_result_panel resultPanel;


    /// <summary>
    /// Seconds the watcher stays put before its next move; the first wait is 5 s, and later waits
    /// come from changeWatcherPos.
    /// </summary>
    private float fWatcherChangePosCountdown = 5f;
    private float fWatcherChangePosCurrent = 0f;
    private bool bIsShowADAskPanel = false;
    private bool bIsShowStatisticPanel = false;

    private Transform tCurrentPos;

    void Start()
    {
        enableOutsiderWatcherPanel();
    }

    public void enableOutsiderWatcherPanel()
    {
        // Only records a random starting anchor; the watcher is not reparented here, and
        // changeWatcherPos compares its picks against this choice.
        tCurrentPos = watcherPosArray[model_GV.rndAry(watcherPosArray.Length)];

        watcherTween.DORestartById("ZoomIn");
        model_GV.getAM().playSound(watcherAppearSnd);

        particle_WatcherFirstAppear.Play();
    }

    public void clickWatcher()
    {
        // D3 pads the random number to three digits, so 7 gives the key WATCH_AD_007.
        askADDescription.text = ScriptLocalization.Get("WATCH_AD_" + model_GV.rndInt(1, 15).ToString("D3"), true, 0, true, false, null, null);

        askADPanel.enabelPanel();
        resultPanel.myAM.playSound(resultPanel.myAM.watch_ad_confirm_window);
        this.bIsShowADAskPanel = true;
    }

    public void startWatchAD()
    {
        askADPanel.disablePanel();
        // bIsShowADAskPanel stays true, so Update keeps the move timer stopped while the watcher
        // is hidden.
        oOutsiderWatcher.gameObject.SetActive(false);

        resultPanel.playRewardAD();
    }

    public void cancelWatchAD()
    {
        askADPanel.disablePanel();
        this.bIsShowADAskPanel = false;
    }

    void Update()
    {
        // Either flag freezes the timer without resetting it, so movement continues from the time
        // already counted once both flags are false.
        if (this.bIsShowADAskPanel) return;
        if (this.bIsShowStatisticPanel) return;


        this.fWatcherChangePosCurrent += Time.deltaTime;



        if (this.fWatcherChangePosCurrent > this.fWatcherChangePosCountdown)
        {
            this.changeWatcherPos();
        }

    }

    void changeWatcherPos()
    {
        //隨機一個位置，如果和目前位置相同，則再選一排
        model_GV.reshuffleArray<Transform>(watcherPosArray);

        // After the shuffle, the first entry that differs from the current anchor wins; if every
        // entry equals it, as in a one-entry array, the watcher goes back to the same anchor.
        foreach (Transform t in watcherPosArray)
        {
            if (t != tCurrentPos)
            {
                tCurrentPos = t;
                break;
            }
        }

        this.fWatcherChangePosCountdown = model_GV.rndFloat(4f, 8f);
        // Reset before the coroutine starts, so Update counts the new wait while the 4 s animation
        // plays.
        this.fWatcherChangePosCurrent = 0f;

        StartCoroutine(doChangeWatcherPos(tCurrentPos));

    }

    /// <summary>
    /// Runs for about 4 s: zoom out and hide both texts; after 1 s, reparent to t at local zero and
    /// zoom in with a random relative spin; after 1.5 s, show one speech text; after 1.5 s more,
    /// switch to the other. A dice of 1 shows textSpeak01 first, and a dice of 2 shows textSpeak02
    /// first.
    /// </summary>
    private IEnumerator doChangeWatcherPos(Transform t)
    {
        var dice = model_GV.rndInt(1, 2);

        particle_WatcherAppear.Play();
        watcherTween.DORestartById("ZoomOut");
        model_GV.getAM().playSound(watcherDisappearSnd);

        textSpeak01.enabled = false;
        textSpeak02.enabled = false;

        yield return new WaitForSeconds(1f);
        oOutsiderWatcher.SetParent(t);
        // Zeroing localPosition after SetParent puts the watcher exactly on the anchor.
        oOutsiderWatcher.localPosition = Vector3.zero;

        watcherTween.DORestartById("ZoomIn");
        model_GV.getAM().playSound(watcherAppearSnd);

        Tweener r = oOutsiderWatcherImage.DORotate(new Vector3(0, 0, model_GV.rndFloat(-360, 360)), 1f);
        // SetRelative adds the random angle to the current rotation, so -90 turns the image a
        // quarter turn back from where it is.
        r.SetRelative();


        yield return new WaitForSeconds(1.5f);

        if (dice == 1)
        {
            textSpeak01.enabled = true;
            // D2 pads to two digits, so 3 gives CLICK_OUTSIDER_WATCHER_03.
            textSpeak01.text = ScriptLocalization.Get("CLICK_OUTSIDER_WATCHER_" + model_GV.rndInt(1, 3).ToString("D2"), true, 0, true, false, null, null);
            textSpeak02.enabled = false;
        }
        else
        {
            textSpeak02.enabled = true;
            textSpeak02.text = ScriptLocalization.Get("CLICK_OUTSIDER_WATCHER_" + model_GV.rndInt(1, 3).ToString("D2"), true, 0, true, false, null, null);
            textSpeak01.enabled = false;
        }
        yield return new WaitForSeconds(1.5f);

        if (dice == 2)
        {
            textSpeak01.enabled = true;
            textSpeak01.text = ScriptLocalization.Get("CLICK_OUTSIDER_WATCHER_" + model_GV.rndInt(1, 3).ToString("D2"), true, 0, true, false, null, null);
            textSpeak02.enabled = false;
        }
        else
        {
            textSpeak02.enabled = true;
            textSpeak02.text = ScriptLocalization.Get("CLICK_OUTSIDER_WATCHER_" + model_GV.rndInt(1, 3).ToString("D2"), true, 0, true, false, null, null);
            textSpeak01.enabled = false;
        }
    }

    public void pauseOutsiderMove() {
        this.bIsShowStatisticPanel = true;
    }

    public void resumeOutsiderMove() {
        this.bIsShowStatisticPanel = false;
    }
}

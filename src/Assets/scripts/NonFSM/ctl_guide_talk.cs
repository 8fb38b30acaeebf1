/*
 * Runs a scripted, line-by-line story dialogue in Unity. Each line is typed out with a DOTween
 * text tween, and portraits, background, particles and sounds are staged around it. Start reads
 * saved GS flags and builds one of three opening scripts, then invokes startTalk after a delay.
 * skipBtn either finishes the line being typed or calls nextSentence; when a script runs out,
 * nextSentence opens the class-select window or the question panel, or saves flags and returns to
 * the title scene. selectFirstClassDone and answerQuestion01 continue the talk after those windows
 * by swapping in the next script and showing it again. The shared state is talkTableIdx (which
 * script is loaded), talkList and currentTalkIdx.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using I2.Loc;

/// <summary>
/// Sits on the guide-talk scene's UI. Its public methods skipBtn, selectFirstClassDone and
/// answerQuestion01 are the entry points for the button, the class-select step and the question
/// panel.
/// </summary>
public class ctl_guide_talk : MonoBehaviour
{
    public Text text_speaker, text_content;
    public Image imgPortrait01;
    public Image imgPortrait02;
    public Image imgBackground;
    public AM_GuideTalk myAM;

    public GameObject talkWindow;
    public GameObject classSelectWindow;
    /// <summary>
    /// Asked to show a question with five answers when script 1 or script 3 ends; answerQuestion01
    /// then loads the follow-up script.
    /// </summary>
    public ctl_question_panel questionPanel;
    public GameObject dazeParticle;
    public GameObject newClassParticle;
    public GameObject gateParticle;

    /// <summary>
    /// Identifies the loaded script and drives the staging in otherAction and the ending in
    /// nextSentence: 0 first guide, 1 after the first class pick, 2 after question 01, 3
    /// second-class talk, 4 after question 02, 5 third-class talk.
    /// </summary>
    int talkTableIdx = 0;

    public AudioClip[] npcSndArray01;
    public AudioClip[] npcSndArray02;

    /// <summary>
    /// Holds the lines of the current script. It is cleared and refilled whenever the script
    /// changes, and it is always read at currentTalkIdx.
    /// </summary>
    List<StoryTalk> talkList = new List<StoryTalk>();
    StoryTalk currentTalk;
    /// <summary>
    /// Zero-based index of the line on screen. nextSentence moves it forward; selectFirstClassDone
    /// and answerQuestion01 reset it to 0 when they load a new script.
    /// </summary>
    int currentTalkIdx;
    /// <summary>
    /// True from the moment nextSentence runs until the typing tween completes in finishSentence;
    /// skipBtn uses it to choose between finishing the typing and moving on.
    /// </summary>
    bool bIsTalking = false;

    /// <summary>
    /// The text tween is replaced for every line and on each skip. The two portrait tweens are
    /// built once in Start and are only played or rewound after that, never rebuilt.
    /// </summary>
    Tweener currentTextTween, leftPortraitTalkMove, rightPortraitTalkMove;

    public Button skipBtnUI;
    public GameObject imgFade;
    /// <summary>
    /// Prompt shown only once a line has finished typing, which tells the player that a press will
    /// advance.
    /// </summary>
    public GameObject obj_finger;

    /// <summary>
    /// Line colours: the green lines use the first NPC sound set and the blue lines the second.
    /// Lines with no speaker, and the SPEAKER03 lines, stay white with no sound.
    /// </summary>
    Color colorBlue = new Color32(180, 225, 255, 255);
    Color colorGreen = new Color32(180, 255, 180, 255);

    /// <summary>
    /// goTitle reads these values. When bToSaveClassFlag is set, it saves toSaveClassNumber as the
    /// class total and toSaveClassType under the key held in toSaveClassDBString, then clears the
    /// flag so the save runs once.
    /// </summary>
    public int toSaveClassNumber, toSaveClassType;
    public string toSaveClassDBString;
    public bool bToSaveClassFlag;
    public RectTransform rootPanel;
    // Use this for initialization
    void Start()
    {
        // Very tall screens get a different layout for rootPanel. For example, 2400×1080 gives
        // 2.22, which is over 2.0; a 16:9 screen gives 1.78 and keeps the default.
        if((float)Screen.height / (float)Screen.width > 2.0f){
            model_GV.SetRect(rootPanel, 20f, 95f, 20f, 39f);    
        }

        // Only one branch builds a script. A save without the first-combat flag always starts
        // script 0, even if a class-talk flag is also set. When none of the three conditions
        // holds, talkList stays empty and startTalk is never invoked.
        if (!GS.getBool(GS.DB_BOOL_GUIDE_FIRST_COMBAT))
        {
            talkTableIdx = 0;
            myAM.playSound(myAM.dazeSnd);

            #region firstGuide
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_01", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_02", Color.white));

            // The random NPC sound is picked once, when the list is built, so each line keeps the
            // same clip for as long as this list is loaded.
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_03",colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_04",colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_05", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_06", colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_01_07", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_08", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_09", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_01_10", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_01_11", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_12",colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_01_13", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_14",colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_15", colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_16",colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_01_17", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER01", "STORY_TALK_01_18", colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_01_19", colorGreen,
                                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_01_20", Color.white));
            // The daze particle runs during the five-second wait before the first line appears.
            dazeParticle.SetActive(true);

            // The string-based Invoke has to match the method name startTalk exactly, or nothing
            // will call it.
            Invoke("startTalk", 5f);
            #endregion
        }
        else if (GS.getBool(GS.DB_BOOL_SECOND_CLASS_TALK))
        {
            // Script 3 is only four lines long. nextSentence breaks it after the first line to
            // open class select, and the rest plays once selectFirstClassDone runs.
            talkTableIdx = 3;
            myAM.playSound(myAM.newClassSnd);

            #region 二階段門開啟談話
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_01", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_02", colorGreen,
                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_03", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_04", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            newClassParticle.SetActive(true);
            #endregion

            // Both class talks begin two seconds after the new-class sound and particle, which is
            // shorter than the first guide's wait.
            Invoke("startTalk", 2f);
        }
        else if (GS.getBool(GS.DB_BOOL_THIRD_CLASS_TALK))
        {
            // Script 5 follows the same pattern as script 3: one line, then class select, then the
            // remaining sixteen lines.
            talkTableIdx = 5;
            myAM.playSound(myAM.newClassSnd);

            #region third
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_04_01", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_02", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_04_03", colorGreen,
                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_04_04", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_05", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_06", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_04_07", colorGreen,
                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_08", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_04_09", colorGreen,
                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_04_10", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_11", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_04_12", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_13", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_14", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_04_15", colorGreen,
                                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_04_16", colorBlue,
                                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_04_17", Color.white));
            newClassParticle.SetActive(true);
            #endregion
            Invoke("startTalk", 2f);
        }

        // Left portrait bob: it moves 25 units up from its current spot over 0.1 s and back,
        // looping forever. It is paused right away so otherAction can Play it only on lines spoken
        // by that character.
        leftPortraitTalkMove = imgPortrait01.transform.DOLocalMoveY(25, .1f).SetLoops(-1, LoopType.Yoyo)
            .SetRelative().SetEase(Ease.Linear);
        leftPortraitTalkMove.Pause();

        // Right portrait bob: 15 units over 0.2 s, so it is slower and smaller than the left one.
        // It is also held paused until needed.
        rightPortraitTalkMove = imgPortrait02.transform.DOLocalMoveY(15, .2f).SetLoops(-1, LoopType.Yoyo)
            .SetRelative().SetEase(Ease.Linear);
        rightPortraitTalkMove.Pause();

        // The skip button stays disabled through the opening delay and the first line's typing;
        // finishSentence enables it for the first time.
        skipBtnUI.interactable = false;
    }

    /// <summary>
    /// Invoke calls this after the opening delay. It shows the window and presents whatever line
    /// currentTalkIdx points at, which is 0 here.
    /// </summary>
    void startTalk()
    {
        talkWindow.SetActive(true);
        displayCurrentSentence();
    }

    /// <summary>
    /// Shows talkList[currentTalkIdx]. It clears both texts, sets the speaker, types the content
    /// over 2 s and plays the line's sound if it has one, then lets otherAction stage the portraits
    /// for that index. The caller must keep currentTalkIdx inside the list.
    /// </summary>
    void displayCurrentSentence()
    {
        text_speaker.text = string.Empty;
        text_content.text = string.Empty;

        currentTalk = talkList[currentTalkIdx];

        // Lines without a speaker hide the speaker label, so no empty name box is left visible.
        if (currentTalk.bHasSpeaker)
        {
            text_speaker.color = currentTalk.cColor;
            text_speaker.enabled = true;
            text_speaker.text = currentTalk.sSpeaker;
        }
        else
            text_speaker.enabled = false;

        text_content.color = currentTalk.cColor;
        // DOText types the string over two seconds, and this tween is kept so skipBtn can kill it
        // and replace it.
        currentTextTween = text_content.DOText(currentTalk.sContent, 2f);
        // Typing ends in finishSentence, whether it finishes on its own or after a skip, so the
        // idle state is always reached through the tween.
        currentTextTween.onComplete = finishSentence;

        if(currentTalk.talkSnd != null) myAM.playSound(currentTalk.talkSnd);

        // Staging runs after the text and sound start, which lets it read the currentTalkIdx just
        // displayed.
        otherAction();
    }

    /// <summary>
    /// Returns to the idle state between lines. The button is enabled, the finger is shown, and any
    /// bobbing portrait is rewound so it settles back at its resting height and pauses.
    /// </summary>
    void finishSentence()
    {
        skipBtnUI.interactable = true;
        bIsTalking = false;
        obj_finger.SetActive(true);

        // Rewind puts the looping bob back at its start position. Without it, a portrait could
        // freeze at whatever offset it had reached mid-loop.
        if (leftPortraitTalkMove.IsPlaying())
            leftPortraitTalkMove.Rewind(true);

        if (rightPortraitTalkMove.IsPlaying())
            rightPortraitTalkMove.Rewind(true);
    }

    /// <summary>
    /// Moves to the next line, or, at a script's end or at a break point, hands control to another
    /// window or back to the title scene.
    /// </summary>
    void nextSentence()
    {
        bIsTalking = true;
        obj_finger.SetActive(false);
        currentTalkIdx++;

        if ((talkTableIdx == 3 || talkTableIdx == 5) && currentTalkIdx == 1)
        {
            myAM.playSound(myAM.classSelectWindowAppear);
            talkWindow.SetActive(false);
            int classType = GS.getInt(GS.DB_INT_CLASS_01);

            classSelectWindow.GetComponent<ctl_class_select>().setupClassSelectDisplay(classType);
        }
        else if (currentTalkIdx < talkList.Count)
        {
            // This branch handles normal advancing inside a script; the else below runs only once
            // the index passes the last line.
            displayCurrentSentence();
        }
        else
        {
            // Script-end dispatch. Scripts 1 and 3 lead to a question, scripts 2, 4 and 5 save
            // flags and return to the title, and script 0 falls through to the first class select.
            if (talkTableIdx == 1)
            {
                talkWindow.SetActive(false);
                questionPanel.setupQuestionDisplay(ScriptLocalization.Get("STORY_QUESTION_01"), ScriptLocalization.Get("STORY_ANSWER_01_01"),
                    ScriptLocalization.Get("STORY_ANSWER_01_02"), ScriptLocalization.Get("STORY_ANSWER_01_03"), ScriptLocalization.Get("STORY_ANSWER_01_04"), ScriptLocalization.Get("STORY_ANSWER_01_05"));
            }
            else if (talkTableIdx == 2)
            {
                // Disabling the button and showing the fade covers the one-second wait before
                // goTitle, so the player cannot advance again in the meantime.
                skipBtnUI.interactable = false;
                imgFade.SetActive(true);
                // Both guide flags are saved together; the first one makes Start skip script 0 on
                // every later visit.
                GS.saveBool(true, GS.DB_BOOL_GUIDE_FIRST_COMBAT);
                GS.saveBool(true, GS.DB_BOOL_GUIDE_FIRST_HINT);
                myAM.playSound(myAM.gotitle);
                Invoke("goTitle", 1f);
            }
            else if (talkTableIdx == 3)
            {
                talkWindow.SetActive(false);
                questionPanel.setupQuestionDisplay(ScriptLocalization.Get("STORY_QUESTION_02"), ScriptLocalization.Get("STORY_ANSWER_02_01"),
                    ScriptLocalization.Get("STORY_ANSWER_02_02"), ScriptLocalization.Get("STORY_ANSWER_02_03"), ScriptLocalization.Get("STORY_ANSWER_02_04"), ScriptLocalization.Get("STORY_ANSWER_02_05"));
            }
            else if (talkTableIdx == 4)
            {
                skipBtnUI.interactable = false;
                imgFade.SetActive(true);
                // Clearing this flag keeps Start from picking script 3 again on the next load.
                GS.saveBool(false, GS.DB_BOOL_SECOND_CLASS_TALK);
                myAM.playSound(myAM.gotitle);
                Invoke("goTitle", 1f);
            }
            else if (talkTableIdx == 5)
            {
                skipBtnUI.interactable = false;
                imgFade.SetActive(true);
                GS.saveBool(false, GS.DB_BOOL_THIRD_CLASS_TALK);
                // Script 5 clears its own trigger and also records that the gate is open.
                GS.saveBool(true, GS.DB_BOOL_OUTSIDER_GATE_OPEN);
                myAM.playSound(myAM.gotitle);
                Invoke("goTitle", 1f);
            }
            else
            {
                // Script 0 ends here; class select opens with 0 and not with the saved class.
                myAM.playSound(myAM.classSelectWindowAppear);
                talkWindow.SetActive(false);
                classSelectWindow.GetComponent<ctl_class_select>().setupClassSelectDisplay(0);
            }
        }
    }

    /// <summary>
    /// Invoked one second after a closing script. It writes the pending class data first, then
    /// loads the title scene through the loading screen.
    /// </summary>
    void goTitle()
    {
        if(bToSaveClassFlag){
            bToSaveClassFlag = false;
            GS.saveInt(toSaveClassNumber,GS.DB_INT_CLASS_TOTAL_NUMBER);
            GS.saveInt(toSaveClassType,toSaveClassDBString);
        }
        
        model_GV.enterLoadingScreen(model_GV.Scene_Title);
    }

    /// <summary>
    /// Button handler with two behaviours. While a line is typing it completes the text almost at
    /// once; otherwise it advances to the next line.
    /// </summary>
    public void skipBtn()
    {
        if (bIsTalking)
        {
            // The running tween is killed first, so its onComplete does not also fire and call
            // finishSentence twice.
            currentTextTween.Kill();
            // The new tween finishes the same text in 0.1 s and still ends in finishSentence.
            currentTextTween = text_content.DOText(currentTalk.sContent, .1f);
            currentTextTween.onComplete = finishSentence;
            // The button stays off until that short tween completes, which prevents a second press
            // from skipping a line that has not yet been shown.
            skipBtnUI.interactable = false;
        }
        else
        {
            nextSentence();
        }
    }

    /// <summary>
    /// Per-line staging keyed on talkTableIdx and the line index. Every branch after script 0 uses
    /// displayIdx, which is currentTalkIdx + 1, so its numbers count lines from 1.
    /// </summary>
    void otherAction()
    {
        if (talkTableIdx == 0)
        {
            // Index 5 is the sixth line; the background dims to gray over one second there.
            if (currentTalkIdx == 5)
            {
                imgBackground.DOColor(Color.gray, 1);
            }
            else if (currentTalkIdx == 9)
            {
                // The left portrait starts black and invisible. On the tenth line it fades to
                // white while sliding in from local x -800, and the BGM starts.
                imgPortrait01.color = Color.black;
                Tween _leftPortraitMove = imgPortrait01.transform.DOLocalMoveX(-800, .5f).From().SetEase(Ease.InQuad);
                imgPortrait01.DOColor(Color.white, 1);
                imgPortrait01.enabled = true;
                myAM.playBGMDelay(0f);
            }
            else if (currentTalkIdx >= 11 &&
                     currentTalkIdx != 12 &&
                     currentTalkIdx != 16 &&
                     currentTalkIdx != 19)
            {
                // This condition bobs the left portrait on the SPEAKER01/02 lines from index 11
                // on. Indices 12, 16 and 19 hold SPEAKER03 lines, so they stay still.
                leftPortraitTalkMove.Play();
            }
        }
        else if (talkTableIdx == 1)
        {
            int displayIdx = currentTalkIdx + 1;
            if (displayIdx <= 3)
            {
                leftPortraitTalkMove.Play();
            }
            else if (displayIdx == 4)
            {
                imgPortrait02.color = Color.black;
                Tween _rightPortraitMove = imgPortrait02.transform.DOLocalMoveX(800, 1.5f).From().SetEase(Ease.OutQuad);
                imgPortrait02.DOColor(Color.white, 1);
                imgPortrait02.enabled = true;
                imgPortrait01.DOColor(Color.gray, 1);
            }
            else if (displayIdx == 5 ||
                    displayIdx == 6 ||
                    displayIdx == 8 ||
                    displayIdx == 9)
            {
                rightPortraitTalkMove.Play();
                imgPortrait01.color = Color.gray;
            }
        }
        else if (talkTableIdx == 2)
        {
            int displayIdx = currentTalkIdx + 1;
            if (displayIdx >= 2 && displayIdx <= 4)
            {
                rightPortraitTalkMove.Play();
                imgPortrait01.color = Color.gray;
            }
            else if (displayIdx == 5)
            {
                leftPortraitTalkMove.Play();
                imgPortrait01.color = Color.white;
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                imgPortrait02.color = Color.gray;
            }
        }
        else if (talkTableIdx == 3)
        {
            int displayIdx = currentTalkIdx + 1;
            if (displayIdx == 2)
            {
                imgBackground.DOColor(Color.gray, 1); 
                imgPortrait01.color = Color.black;
                Tween _leftPortraitMove = imgPortrait01.transform.DOLocalMoveX(-800, .5f).From().SetEase(Ease.InQuad);
                imgPortrait01.DOColor(Color.white, 1);
                imgPortrait01.enabled = true;
                // DOShakeRotation shakes for 2 s with strength 90 and vibrato 10. It runs
                // alongside the slide-in.
                Tween _imgSepuence = imgPortrait01.transform.DOShakeRotation(2, 90, 10, 90, true);
                
                imgPortrait02.color = Color.black;
                Tween _rightPortraitMove = imgPortrait02.transform.DOLocalMoveX(800, 1.5f).From().SetEase(Ease.OutQuad);
                imgPortrait02.DOColor(Color.gray, 1);
                imgPortrait02.enabled = true;
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                leftPortraitTalkMove.Play();
                myAM.playBGMDelay(0f);
            }
            else if (displayIdx == 4)
            {
                rightPortraitTalkMove.Play();
                // The override sorting flag decides which portrait is drawn on top. It is switched
                // on for the side that is speaking and off when the left side speaks.
                imgPortrait02.GetComponent<Canvas>().overrideSorting = true;
                imgPortrait02.color = Color.white;
                imgPortrait01.color = Color.gray;
            }
        }
        else if (talkTableIdx == 4)
        {
            // Script 4 has 41 lines. The ranges in the first test are the SPEAKER05 lines, which
            // bob the right portrait on top. The later lists pick out SPEAKER02 lines, which bob
            // the left one.
            int displayIdx = currentTalkIdx + 1;
            if ((displayIdx >= 2 && displayIdx <= 4) ||
                (displayIdx >= 8 && displayIdx <= 12) ||
                (displayIdx >= 15 && displayIdx <= 17) ||
                (displayIdx >= 22 && displayIdx <= 23) ||
                (displayIdx >= 28 && displayIdx <= 29) ||
                (displayIdx >= 32 && displayIdx <= 35) ||
                displayIdx == 37)
            {
                rightPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = true;
                imgPortrait01.color = Color.gray;
                imgPortrait02.color = Color.white;
            }
            else if (displayIdx == 21)
            {
                imgPortrait01.color = Color.gray;
                imgPortrait02.color = Color.white;
            }
            else if (displayIdx == 5)
            {
                Tween _imgSepuence = imgPortrait01.transform.DOShakeRotation(2, 90, 10, 90, true);
                leftPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                imgPortrait01.color = Color.white;
                imgPortrait02.color = Color.gray;
            }
            else if (displayIdx == 13 ||
                displayIdx == 18 ||
                displayIdx == 24 ||
                displayIdx == 26 ||
                displayIdx == 31 ||
                displayIdx == 36 ||
                displayIdx == 39)
            {
                leftPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                imgPortrait01.color = Color.white;
                imgPortrait02.color = Color.gray;
            }
            else if (displayIdx == 38)
            {
                Tween _rightPortraitMove = imgPortrait02.transform.DOLocalMoveX(2000, 3f).SetEase(Ease.OutQuad);
                imgPortrait02.DOColor(Color.gray, 1);
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
            }
        }
        else if (talkTableIdx == 5)
        {
            int displayIdx = currentTalkIdx + 1;
            if (displayIdx == 2)
            {
                imgBackground.DOColor(Color.gray, 1);
                imgPortrait02.color = Color.white;
                Tween _rightPortraitMove = imgPortrait02.transform.DOLocalMoveX(800, 1.5f).From().SetEase(Ease.OutQuad);
                imgPortrait02.enabled = true;
                imgPortrait02.GetComponent<Canvas>().overrideSorting = true;
                rightPortraitTalkMove.Play();
                myAM.playBGMDelay(0f);
            }

            if(displayIdx == 12){
               gateParticle.SetActive(true);
               imgBackground.DOFade(0.5f,1f);
               myAM.playSound(myAM.outsiderTransfer);
           }
            else if ( (displayIdx >= 5 && displayIdx <= 6) ||
                (displayIdx == 8) ||
                (displayIdx >= 11 && displayIdx <= 14) ||
                displayIdx == 16)
            {
                rightPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = true;
                imgPortrait01.color = Color.gray;
                imgPortrait02.color = Color.white;
            }
            else if (displayIdx == 3)
            {
                Tween _leftPortraitMove = imgPortrait01.transform.DOLocalMoveX(-800, .5f).From().SetEase(Ease.InQuad);
                imgPortrait01.enabled = true;
                leftPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                imgPortrait01.color = Color.white;
                imgPortrait02.color = Color.gray;
            }
            else if (displayIdx == 7 ||
                displayIdx == 9 ||
                displayIdx == 15)
            {
                leftPortraitTalkMove.Play();
                imgPortrait02.GetComponent<Canvas>().overrideSorting = false;
                imgPortrait01.color = Color.white;
                imgPortrait02.color = Color.gray;
            }
            else if(displayIdx == 17)
            {
                // The final line plays the gate-open sound before nextSentence ends the script and
                // saves the gate flag.
                myAM.playSound(myAM.outsiderGateOpen);
            }
        }
    }

    /// <summary>
    /// Resumes the talk after class select. With no saved classes it loads script 1 from its first
    /// line. Otherwise the loaded list and index are kept, so scripts 3 and 5 continue at their
    /// second line.
    /// </summary>
    public void selectFirstClassDone()
    {
        talkWindow.SetActive(true);
        classSelectWindow.SetActive(false);

        if (GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER) == 0)
        {
            talkList.Clear();
            talkTableIdx = 1;
            currentTalkIdx = 0;
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_02_01", colorGreen, npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_02_02", colorGreen, npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_02_03", colorGreen, npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_02_04", Color.white));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER04", "STORY_TALK_02_05", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER04", "STORY_TALK_02_06", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_02_07", Color.white));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER04", "STORY_TALK_02_08", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_02_09", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_02_10", Color.white));
        }
        else if (GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER) == 1)
        {

        }
        // Display runs on every path, including the empty branch for one saved class.
        displayCurrentSentence();
    }

    /// <summary>
    /// Resumes after the question panel. Script 1 leads to script 2 (6 lines) and script 3 leads to
    /// script 4 (41 lines). With any other table the list stays as it is and playback restarts from
    /// its first line.
    /// </summary>
    public void answerQuestion01(int a)
    {
        if (talkTableIdx == 1)
        {
            talkTableIdx = 2;
            talkList.Clear();
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_02_11", Color.white));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_02_12", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_02_13", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_02_14", colorBlue, npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_02_15", colorGreen, npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));
            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_02_16", Color.white));
        }
        else if (talkTableIdx == 3)
        {
            talkTableIdx = 4;
            talkList.Clear();

            #region 3_1

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_05", Color.white));
            
            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_06", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_07", colorBlue,
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_08", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_09", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_10", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_11", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_12", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_13", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_14", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_15", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_16", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_17", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_18", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_19", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_20", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_21", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_22", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_23", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_24", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_25", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_26", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_27", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_28", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_29", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_30", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_31", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_32", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_33", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_34", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_35", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_36", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_37", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_38", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_39", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_40", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER05", "STORY_TALK_03_41", colorBlue, 
                npcSndArray02[model_GV.rndAry(npcSndArray02.Length)]));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_42", Color.white));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER02", "STORY_TALK_03_43", colorGreen, 
                npcSndArray01[model_GV.rndAry(npcSndArray01.Length)]));

            talkList.Add(StoryTalk.newStoryTalk("STORY_SPEAKER03", "STORY_TALK_03_44", Color.white));

            talkList.Add(StoryTalk.newStoryTalk(string.Empty, "STORY_TALK_03_45", Color.white));

            #endregion
        }

        // The index resets on every path, so the new script starts at its first line and
        // otherAction stages it from displayIdx 1.
        currentTalkIdx = 0;
        talkWindow.SetActive(true);
        // The question panel is hidden through its ui_panel_fade component, and the talk window is
        // shown again before the first line types.
        questionPanel.GetComponent<ui_panel_fade>().disablePanel();
        displayCurrentSentence();
    }
}

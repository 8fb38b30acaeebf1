/*
 * Runs one timed PvE round. The player matches a queue of digit sigils with buttons to hit the
 * front slime, combos raise a score multiplier, a chi gauge fills toward a class skill, and
 * reaching score targets earns up to two bonus-time phases. Start fills the object pools, spawns
 * nine slimes and resets shared model_GV counters; startGame reads the class chi and skill
 * settings from GS; Update runs the countdown, phase changes and gauge animation. Input flows
 * through descreaseQteSymbols into addCombo and the slime at slimeArray index 0, and score changes
 * reach updateScore, which awards the bonus time and the chest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

using I2.Loc;

/// <summary>
/// Receives callbacks through the three implemented handler interfaces. Most state lives in fields
/// here and in the static model_GV, whose score, combo, kill and statistic values Start resets for
/// each round.
/// </summary>
public class ctl_pve_game : MonoBehaviour, obj_chi_tailspark.ITailSparkHandle, ui_sigil_btn.ISigilBtnHandle, panel_Option_CTL.IOptionCTL
{
    /// <summary>
    /// Only read by descreaseQteSymbols, where true makes every sigil input return without effect.
    /// </summary>
    bool gGameOver;
    /// <summary>
    /// True while the countdown runs. startGame and enterBonusTime set it, and Update clears it
    /// when time reaches zero. addScore and pressQTEBtn ignore calls while it is false.
    /// </summary>
    public bool gGameStart;
    /// <summary>
    /// While true, the countdown stops decreasing, but the rest of Update keeps running, including
    /// the chi gauge and the time-up check.
    /// </summary>
    public bool gGuidePause;
    /// <summary>
    /// When true, Update returns at once, freezing the countdown, symbol shifts and gauge.
    /// pauseGame sets it and unPauseGame clears it.
    /// </summary>
    public bool bGameIsPause;
    public AM_PvE myAM;
    /// <summary>
    /// Index into myAM.sigilBtnSounds for the next correct button press; it wraps to 0 after the
    /// last clip, so presses cycle through the sounds.
    /// </summary>
    int sigilSoundIdx;

    /// <summary>
    /// Visible sigil slots in queue order. moveSymbol shifts each in-use slot left, and
    /// spawnSigilSymbol removes the recycled slot and appends its replacement at the end, so the
    /// list order follows symbolString.
    /// </summary>
    public List<ui_sigil_symbol> symbolArray;
    public Transform sigilSymbolContainer;
    public GameObject sigilSymbolPrefab;
    /// <summary>
    /// Number of pending left shifts of the sigil queue. Each correct button press adds one, and
    /// Update performs at most one shift per frame, so quick presses are spread over the following
    /// frames.
    /// </summary>
    int moveSymbolCount;
    /// <summary>
    /// Holds one digit character per queued sigil, built by initObjPool and extended by
    /// spawnSigilSymbol. Its first character is the symbol the next input must match, and a correct
    /// button press removes it. It must not be empty when input arrives, since descreaseQteSymbols
    /// parses that first character.
    /// </summary>
    string symbolString = string.Empty;
    public panel_sigil_button sigilBtnPanel;


    // 物件池
    public Transform objectPoolContainer;
    /// <summary>
    /// Each pool list keeps instances parented to objectPoolContainer. The matching getter returns
    /// the first entry whose component reports isReady, after calling resetUse; otherwise it
    /// instantiates a new one and appends it, so pools only grow.
    /// </summary>
    private List<GameObject> sigilSymbolPool;
    private List<GameObject> tailSparkPool;
    private List<GameObject> magicMissilePool;
    private List<GameObject> slimeNormalPool;
    private List<GameObject> slimeAcidPool;
    private List<GameObject> slimeSkeletonPool;
    private List<GameObject> SLIME_SHELLPool;
    /// <summary>
    /// spawnSpecialSlime creates extra monster pools only for the six IDs loaded in initObjPool.
    /// The others remain null, and getAdditionalSlimeFromPool must not be asked for them.
    /// </summary>
    private List<GameObject> SLIME_SWAMPPool;
    private List<GameObject> SLIME_SCRAPPool;
    private List<GameObject> SLIME_METALPool;
    private List<GameObject> SLIME_FILTHPool;
    private List<GameObject> SLIME_BLOODPool;
    private List<GameObject> SLIME_TENTACLEPool;
    private List<GameObject> SLIME_THORNSPool;
    private List<GameObject> SLIME_GAZERPool;
    private List<GameObject> SLIME_CHLORELLAPool;
    private List<GameObject> SLIME_MUDDYPool;
    private List<GameObject> SLIME_ASHPool;
    private List<GameObject> SLIME_INVISIBLEPool;
    private List<GameObject> OTHMON_FAMILIARSPool;
    private List<GameObject> SLIME_POISONPool;
    private List<GameObject> SLIME_FLOATINGPool;
    private List<GameObject> SLIME_CHAOSPool;
    private List<GameObject> SLIME_LAVAPool;
    private List<GameObject> OTHMON_EVIL_FAMILIARSPool;
    private List<GameObject> SLIME_MIASMAPool;
    private List<GameObject> SLIME_HALLUCINATIONPool;
    private List<GameObject> SLIME_GLUTTONYPool;
    private List<GameObject> OTHMON_EXPLOSION_FAMILIARSPool;
    private List<GameObject> OTHMON_SIN_FETUSPool;
    /// <summary>
    /// Slimes currently targeted, in spawn order. Correct input always hits index 0, which is
    /// removed once its myHp is zero or less; spawnSlime appends new slimes at the end.
    /// </summary>
    private List<GameObject> slimeArray;
    //---------------------------------------------

    int BONUS_TIME_01_SCORE=5000;
    /// <summary>
    /// At the end of phase 0 this is added to the score, then rounded up to the next thousand, to
    /// set the phase 1 target. BONUS_TIME_03_SCORE does the same at the end of phase 1. The
    /// always-bonus test flag lowers all three to 10.
    /// </summary>
    int BONUS_TIME_02_SCORE=5000;
    int BONUS_TIME_03_SCORE=5500;
    /// <summary>
    /// Length of the opening countdown in seconds. Start raises it to 90 in test gameplay and drops
    /// it to 5 with the short-game test flag. spwanClickObject uses half of it as the phase 0 item
    /// gate.
    /// </summary>
    float GAME_TIME = 60f;
    public bool bGotBonusChest = true;
    public TextMeshProUGUI text_countdown;
    public TextMeshProUGUI text_countdownInt;
    public TextMeshProUGUI text_countdownFloat;
    float countDownTimeer;
    public GameObject obj_endSymbol;
    public obj_start_symbol startPanel;
    /// <summary>
    /// updateScore sets this once the current phase's target is reached. At time-up, true moves the
    /// round into the next bonus phase and false ends it; each phase change clears it.
    /// </summary>
    bool bGotBonusTime = false;
    /// <summary>
    /// 0 for the main round, 1 and 2 for the first and second bonus periods. It selects the score
    /// target, the statistic bucket and the click item slot.
    /// </summary>
    int gGamePhase = 0;
    /// <summary>
    /// Score target for phases 1 and 2, computed at each time-up; Update shows the rounding.
    /// </summary>
    int gBonusTimeBaseScore;
    public GameObject obj_bouns01Symbol;
    public GameObject obj_bouns02Symbol;
    public GameObject obj_gotBonusTime01;
    public GameObject obj_gotBonusTime02;
    public GameObject obj_gotBonusChest01;
    public GameObject lootboxGoldCoinPrefab;

    public DOTweenAnimation obj_gotBonusTime01Background;
    public DOTweenAnimation obj_gotBonusScoreSmallBackground;
    public DOTweenAnimation obj_gotBonusScoreMedBackground;
    public DOTweenAnimation obj_gotBonusScoreBigBackground;

    public Transform slimeSpawnContainer;
    public GameObject[] slimeNormalPrefabs;
    public GameObject[] slimeAcidPrefabs;
    public GameObject[] slimeSkeletonPrefabs;
    /// <summary>
    /// Seconds placed on the clock when phase 1 begins; enterBonusTime sets the countdown to this
    /// value rather than adding it. BONUS_TIME_VALUE_02 does the same for phase 2, and test
    /// gameplay overwrites both.
    /// </summary>
    public int BONUS_TIME_VALUE_01=40;
    public int BONUS_TIME_VALUE_02=30;
    public Transform[] monPosArray;
    /// <summary>
    /// Resources folder from which spawnSpecialSlime loads each extra monster prefab, by ID name.
    /// </summary>
    private string monsterPrefabPath = "Prefabs/Monster";
    /// <summary>
    /// Highest-combo thresholds at which spawnSlime shifts its dice cutoffs toward acid and
    /// skeleton slimes.
    /// </summary>
    const int ACID_SLIME_COMBO = 20;
    const int SKELETON_SLIME_COMBO = 40;
    /// <summary>
    /// Kill counts for the high, medium and low tiers, read from model_GV. Once a tier reaches its
    /// count, spawnSlime swaps the next roll for an extra monster of that tier and resets the
    /// count.
    /// </summary>
    const int SP_APPEAR_KILL_HIGH=3;
    const int SP_APPEAR_KILL_MED=5;
    const int SP_APPEAR_KILL_LOW=10;


    public Image chiFillIcon;
    /// <summary>
    /// Fill amount that shows an empty gauge. Chi maps linearly from this value at zero to 1 at
    /// gChiFullValue, and the alpha values below are measured over the 0.43 span above it.
    /// </summary>
    float chiFillIconStartValue = 0.57f;
    public DOTweenAnimation chiAddScale;
    public ParticleSystem chiAddParticle;
    public ParticleSystem chiFire_Fighter;
    public ParticleSystem chiFire_Shaman;
    public ParticleSystem chiFire_Wizard;
    ParticleSystem chiFire;
    /// <summary>
    /// Chi collected toward the skill. Each addChi adds gChiUnit, and the gauge target is
    /// gCurrentChi / gChiFullValue mapped into the fill range.
    /// </summary>
    float gCurrentChi;
    float gChiUnit;
    /// <summary>
    /// Chi needed for a full gauge. startGame reads it per class from GS and sets it to 100 when
    /// bGuideFirstCombat is false; the wizard combo rule lowers it, but not below gWizardMinChi.
    /// </summary>
    float gChiFullValue;
    /// <summary>
    /// Gauge animation endpoints. Update lerps fillAmount from chiCurrentValue to chiTargetValue
    /// over chiTotalUpdateTime seconds, restarting whenever chiCurrentUpdateTime is reset to 0.
    /// </summary>
    float chiTargetValue;
    float chiCurrentValue;
    float chiCurrentUpdateTime;
    float chiTotalUpdateTime = 0.3f;
    /// <summary>
    /// Emission rate of the class chi fire when the gauge is full; Update scales it by how far the
    /// fill sits above empty.
    /// </summary>
    float MAX_CHIFIRE_EMITRATE = 30;

    public Image usEmptySprite;
    public Image usFullSprite;
    public Sprite[] usEmptySpriteArray;
    public Sprite[] usFullSpriteArray;

    public bool isDuringHundredFist;
    public bool isDuringRuneSlash;
    /// <summary>
    /// Seconds elapsed in the active skill. The gauge drains from 1 to empty over the class skill
    /// duration, and resetting this to 0 refills it.
    /// </summary>
    float chiCurrentSkillTime;
    float chiTotalHundredFistTime = 5;
    float chiTotalRuneSlashTime = 6;
    public ParticleSystem ps_circle;
    public ParticleSystem ps_start;
    public ParticleSystem ps_hundredEffect;
    public ParticleSystem ps_hundredEndEffect;
    public ParticleSystem ps_runeSlashStartEffect;
    public ParticleSystem ps_runeSlashEndEffect;
    public GameObject magicMissilePrefab;
    public GameObject tailSparkPrefab;
    public GameObject sprite_hundredFistBtn1;
    public GameObject sprite_hundredFistBtn2;
    public DOTweenAnimation monsterAnimateEffect;
    public DOTweenAnimation backgroundAnimateEffect;
    public Image backgroundImage;
    public GameObject obj_clickHand;
    public GameObject obj_slashHand;

    /// <summary>
    /// Current gap between final-countdown beeps. It starts at 0, so the first beep in the last
    /// five seconds plays at once.
    /// </summary>
    float finalCountdownInterval;
    float currentFinalCountdownInterval;
    float FINAL_COUNTDOWN_SOUND_INTERVAL = 0.8f;

    /// <summary>
    /// Shows whole seconds on one label while at least 10 seconds remain or before the round
    /// starts; below 10, it splits the value across two labels. For 7.456 the integer label gets
    /// "7", and ".00" formatting gives "7.46", whose first character is dropped to leave ".46". For
    /// 0.45 the format already yields ".45", so nothing is dropped.
    /// </summary>
    private void updateCountdownText(float currentTime)
    {
        // 當時間 >= 10 秒或遊戲未開始時，顯示兩位數整數
        if(currentTime >= 10f || !gGameStart)
        {
            // Truncates toward zero, so 59.9 shows as 59; D2 pads to two digits, so a 5 before the
            // start shows as 05.
            int displayTime = (int)currentTime;
            text_countdown.text = displayTime.ToString("D2");
            text_countdown.gameObject.SetActive(true);
            text_countdownInt.gameObject.SetActive(false);
            text_countdownFloat.gameObject.SetActive(false);
        }
        else
        {
            // 當時間 < 10 秒時，顯示小數點第二位數
            string integerPart = ((int)currentTime).ToString();
            string decimalPart = currentTime.ToString(".00");
            
            // 如果整數部分大於0，只顯示小數部分
            if((int)currentTime > 0)
            {
                decimalPart = decimalPart.Substring(1); // 移除開頭的整數位
            }
            
            text_countdown.gameObject.SetActive(false);
            text_countdownInt.gameObject.SetActive(true);
            text_countdownFloat.gameObject.SetActive(true);
            text_countdownInt.text = integerPart;
            text_countdownFloat.text = decimalPart;
        }
    }

    /// <summary>
    /// Set while the wizard's rune blast coroutine runs. It only blocks automatic retriggering in
    /// Update and is not checked by addCombo.
    /// </summary>
    public bool isDuringRuneBlast;
    public ParticleSystem rb_circle;
    public ParticleSystem rb_spark;
    public ParticleSystem rb_blast;
    public ParticleSystem chiZeroParticle;

    public GameObject[] goldCoinPrefab;
    public Transform goldTextLabel;
    public GameObject storyScrollPrefab;
    /// <summary>
    /// Coin drop total for the round, rolled in Start with rndInt(50, 100).
    /// </summary>
    public int gGoldCoinDropTotal;
    public int gGoldCoinDropCurrent;
    public bool gStoryDrop;


    /// <summary>
    /// Runs before Start. It enables the background chosen by the saved setting index, which must
    /// be within backGroundArray, and hands that background's Image to the background controller
    /// when one is assigned. It also reads the first-combat flag, which later decides the guide,
    /// the score display and the chi requirement.
    /// </summary>
    private void Awake()
    {
        backGroundArray[GS.getInt(GS.DB_INT_BACKGROUND_SETTING)].SetActive(true);
        backgroundImage = backGroundArray[GS.getInt(GS.DB_INT_BACKGROUND_SETTING)].GetComponent<Image>();
        if(bgCTL!=null)
        {
            bgCTL.imageSubBackground = backgroundImage;
        }

        bGuideFirstCombat = GS.getBool(GS.DB_BOOL_GUIDE_FIRST_COMBAT);

    }

    void Start()
    {
        // On screens taller than twice their width, for example 2400 by 1080 (a ratio of about
        // 2.22), the root panel rectangle is adjusted.
        if((float)Screen.height/(float)Screen.width>2f)
        {
            model_GV.SetRect(rootPanel, 20, 95, 20, 39);
        }

        // Test gameplay stretches the round and the first bonus time. The test flags that follow
        // lower the bonus targets to 10 and force the chest flag on.
        if (model_GV.G_TEST_GAMEPLAY == 1)
        {
            GAME_TIME = 90;
            BONUS_TIME_VALUE_01 = 60;
            BONUS_TIME_VALUE_02 = 30;
        }

        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME))
        {
            BONUS_TIME_01_SCORE = 10;
            BONUS_TIME_02_SCORE = 10;
            BONUS_TIME_03_SCORE = 10;
        }

        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_BONUS_LOOTBOX))
        {
            bGotBonusChest = true;
        }



        // Pools must exist before spawnSlime, which draws from them; initObjPool also builds the
        // first symbolString.
        initObjPool();
        spawnSlime(9);

        // Clears the shared round counters before any score or kill can be recorded. spawnSlime
        // above has already read the combo and kill values, so the nine initial rolls use whatever
        // these held before this reset.
        model_GV.G_currentGameScore = 0;
        model_GV.G_currentGameHighCombo = 0;
        model_GV.G_currentGameKill = 0;
        model_GV.G_monLowKill = 0;
        model_GV.G_monMedKill = 0;
        model_GV.G_monHighKill = 0;
        // The class enum is cast to an index, so both sprite arrays must be ordered to match the
        // class values.
        usEmptySprite.sprite = usEmptySpriteArray[(int)model_GV.G_TrainGroundClass];
        usFullSprite.sprite = usFullSpriteArray[(int)model_GV.G_TrainGroundClass];

        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_SHORT_GAME_TIME))
        {
            GAME_TIME = 5;
        }
        // Shows the full time before the start; updateCountdownText uses the two-digit form while
        // gGameStart is still false.
        countDownTimeer = GAME_TIME;
        updateCountdownText(countDownTimeer);
        sigilBtnPanel.setupDisplay((int)model_GV.G_TrainGroundClass, true);
        // The combo multiplier starts at 1, so the first scores count at face value.
        setBonusScoreValue(1);
        updateScore();

        // Clears the start panel's animate flag after two seconds through Invoke; startGame is not
        // called here.
        Invoke("showStartSymbol", 2);
        gGoldCoinDropTotal = model_GV.rndInt(50, 100);

        // When dice100 returns below 25, the round is flagged for a story drop; the flag is only
        // set here.
        if (model_GV.dice100() < 25)
        {
            gStoryDrop = true;
        }

        // Resets the per-phase statistics. Only phase 1's threshold is known now; phases 2 and 3
        // get theirs at the matching time-up. Item slots hold 999 until setStaticItem records an
        // item.
        model_GV.G_statistic_score_01 = 0;
        model_GV.G_statistic_threshold_01 = BONUS_TIME_01_SCORE;
        model_GV.G_statistic_miss_01 = 0;
        model_GV.G_statistic_skill_trigger_01 = 0;
        model_GV.G_statistic_item_01 = 999;
        model_GV.G_statistic_score_02 = 0;
        model_GV.G_statistic_threshold_02 = 0;
        model_GV.G_statistic_miss_02 = 0;
        model_GV.G_statistic_skill_trigger_02 = 0;
        model_GV.G_statistic_item_02 = 999;
        model_GV.G_statistic_score_03 = 0;
        model_GV.G_statistic_threshold_03 = 0;
        model_GV.G_statistic_miss_03 = 0;
        model_GV.G_statistic_skill_trigger_03 = 0;
        model_GV.G_statistic_item_03 = 999;


    }

    void showStartSymbol()
    {
        startPanel.bStartAnimate = false;
    }

    /// <summary>
    /// Spawns number slimes one at a time, 0.1 seconds apart, each through spawnSlime(1), so each
    /// roll sees the kill counters left by the previous one.
    /// </summary>
    IEnumerator spawnInitSlime(int number)
    {
        for (int i = 0; i < number;i++ )
        {
            spawnSlime(1);
            yield return new WaitForSeconds(0.1f);
        }
    }

    void Update()
    {
        // Pause freezes everything below, including the sigil shift queue, the countdown and the
        // gauge.
        if (bGameIsPause) return;
        // Shifts the queue by at most one step per frame; extra queued shifts wait for later
        // frames.
        if(moveSymbolCount>0)
        {
            moveSymbolCount--;
            moveSymbol();
        }
        if (gGameStart)
        {
            // The countdown stands still during the guide pause, but the time-up and gauge
            // handling below still run.
            if(!gGuidePause)
            {
                countDownTimeer -= Time.deltaTime;
            }
            // At time-up the round stops, any active skill is ended so the sigils return, and the
            // held click item is destroyed. Whether the round ends or continues depends on
            // bGotBonusTime. In phase 2, updateScore only sets bGotBonusChest, so a phase 2
            // time-up always reaches the end symbol.
            if (countDownTimeer <= 0)
            {
                //總時間歸零
                gGameStart = false;
                myAM.playSound(myAM.timeUp);
                updateCountdownText(0);
                myAM.stopBGM(0, 0.5f);
                if(isDuringHundredFist)
                {
                    endHundredFist();
                }
                if(isDuringRuneSlash)
                {
                    endRuneSlash();
                }
                if (currentClickItem != null)
                {
                    Object.DestroyObject(currentClickItem.gameObject);
                }

                if (!bGotBonusTime)
                {
                    //沒有獲得加時獎勵
                    obj_endSymbol.SetActive(true);

                    

                }
                else
                {
                    //獲得加時獎勵
                    if (gGamePhase == 0)
                    {
                        // The next target is the current score plus BONUS_TIME_02_SCORE, rounded
                        // up to the next thousand and always strictly above it. For example, 6240
                        // + 5000 = 11240 gives 12000, and an exact 11000 also gives 12000. The
                        // test flag rounds to tens instead. The bonus symbol is shown while
                        // gGameStart stays false until enterBonusTime restarts the clock.
                        gGamePhase = 1;
                        bGotBonusTime = false;
                        gBonusTimeBaseScore = model_GV.G_currentGameScore + BONUS_TIME_02_SCORE;
                        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME))
                        {
                            gBonusTimeBaseScore = (gBonusTimeBaseScore / 10 + 1) * 10;
                        }
                        else
                        {
                            gBonusTimeBaseScore = (gBonusTimeBaseScore / 1000 + 1) * 1000;
                        }
                        model_GV.G_statistic_threshold_02 = gBonusTimeBaseScore;
                        obj_bouns01Symbol.SetActive(true);

                    }
                    else if (gGamePhase == 1)
                    {
                        // Same step as in phase 0, using BONUS_TIME_03_SCORE; the result becomes
                        // the chest target for phase 2.
                        gGamePhase = 2;
                        bGotBonusTime = false;
                        gBonusTimeBaseScore = model_GV.G_currentGameScore + BONUS_TIME_03_SCORE;
                        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_ALWAYS_GOT_BONUS_TIME))
                        {
                            gBonusTimeBaseScore = (gBonusTimeBaseScore / 10 + 1) * 10;
                        }
                        else
                        {
                            gBonusTimeBaseScore = (gBonusTimeBaseScore / 1000 + 1) * 1000;
                        }
                        model_GV.G_statistic_threshold_03 = gBonusTimeBaseScore;
                        obj_bouns02Symbol.SetActive(true);
                    }
                }
                
            }
            else
            {
                //一般遊戲進行中
                updateCountdownText(countDownTimeer);
                
                // 最後5秒的倒數音效控制
                if(countDownTimeer <= 5f)
                {
                    // In the last five seconds the beep interval shrinks linearly with the
                    // remaining time. At 2.5 seconds it becomes 0.05 + (0.8 - 0.05) × 0.5 = 0.425
                    // seconds. The new interval is computed when a beep fires, so it applies to
                    // the next gap.
                    currentFinalCountdownInterval += Time.deltaTime;
                    if(currentFinalCountdownInterval > finalCountdownInterval)
                    {
                        currentFinalCountdownInterval = 0;
                        // 計算動態間隔：剩餘時間越短間隔越短
                        // 5秒時為 FINAL_COUNTDOWN_SOUND_INTERVAL，0秒時為 0.05 秒
                        finalCountdownInterval = Mathf.Lerp(0.05f, FINAL_COUNTDOWN_SOUND_INTERVAL, countDownTimeer / 5f);
                        myAM.playSound(myAM.finalCountdown);
                    }
                }
            }

            // During a skill the gauge drains from 1 to the empty value over the skill duration;
            // with a 5-second hundred fist, 2.5 seconds in shows 0.785. The full sprite fades by
            // the same fraction, and the skill ends once the fill reaches the empty value. Rune
            // blast has no branch of its own and uses the normal branch below.
            if (isDuringHundredFist)
            {
                chiCurrentSkillTime += Time.deltaTime;
                float t = Mathf.Lerp(1, chiFillIconStartValue, chiCurrentSkillTime / chiTotalHundredFistTime);
                chiFillIcon.fillAmount = t;

                float alphaT= (chiFillIcon.fillAmount - chiFillIconStartValue) / (1 - chiFillIconStartValue);
                model_GV.setImageAlpha(usFullSprite, alphaT);

                if (t <= chiFillIconStartValue)
                {
                    endHundredFist();
                }
                   
            }
            else if(isDuringRuneSlash)
            {
                chiCurrentSkillTime += Time.deltaTime;
                float t = Mathf.Lerp(1, chiFillIconStartValue, chiCurrentSkillTime / chiTotalRuneSlashTime);
                chiFillIcon.fillAmount = t;

                float alphaT = (chiFillIcon.fillAmount - chiFillIconStartValue) / (1 - chiFillIconStartValue);
                model_GV.setImageAlpha(usFullSprite, alphaT);

                if (t <= chiFillIconStartValue)
                {
                    endRuneSlash();
                }

            }
            else
            {
                // Outside skills the gauge eases toward chiTargetValue over 0.3 seconds.
                // Mathf.Lerp clamps, so after that the fill stays on the target until the next chi
                // change resets the timer.
                chiCurrentUpdateTime += Time.deltaTime;
                float t = Mathf.Lerp(chiCurrentValue, chiTargetValue, chiCurrentUpdateTime / chiTotalUpdateTime);
                chiFillIcon.fillAmount = t;

                //自動化
                if(bGuideFirstCombat)
                {
                    // With bGuideFirstCombat true, a full gauge triggers the class skill
                    // automatically. Each branch requires its skill not to be active, and the rune
                    // blast flag stops the wizard from retriggering while its coroutine runs.
                    if (t >= 1&&!isDuringRuneSlash && model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_FIGHTER)
                    {
                        triggerRuneSlash();
                    }
                    else if (t >= 1 && !isDuringHundredFist && model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_SHAMAN)
                    {
                        triggerHundredFist();
                    }
                    else if (t >= 1 && !isDuringRuneBlast && model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_WIZARD)
                    {
                        triggerRuneBlast();
                    }
                }

                // Fill above empty, as a fraction: a fill of 0.785 gives alphaT = (0.785 - 0.57) /
                // 0.43 = 0.5, which means half the maximum fire emission and half opacity on the
                // full sprite.
                float alphaT = (chiFillIcon.fillAmount - chiFillIconStartValue) / (1 - chiFillIconStartValue);
                chiFire.emissionRate = MAX_CHIFIRE_EMITRATE * alphaT;
                model_GV.setImageAlpha(usFullSprite, alphaT);
            }

        }


    }

    public ui_result_panel combatResultPanel;

    /// <summary>
    /// Begins play after the start sequence. It marks the round running, shows the first guide when
    /// bGuideFirstCombat is false, then loads the class's chi requirement, skill duration and score
    /// weight from GS. The wizard instead stores a fixed skill score and its combo switches. The
    /// wizard combo values are read for every class but only take effect when the wizard switch is
    /// on. A false first-combat flag overrides the requirement with 100.
    /// </summary>
    public void startGame()
    {
        combatResultPanel.InitAdMob();
        gGameStart = true;

        if(!bGuideFirstCombat)
        {
            optionButton.parent.gameObject.SetActive(false);
            firstGuidePanel.displayFirstGuidePanel();
        }
        bSpawnClickItem = false;
        
        gCurrentChi = 0;
        gChiUnit = 1;
        gChiFullValue = 18;
        gWizardPerCombo = GS.getInt(GS.GV_INT_WIZARD_CHI_COMBO);
        gWizardChiUnit = GS.getInt(GS.GV_INT_WIZARD_CHI_UNIT);
        gWizardMinChi = GS.getInt(GS.GV_INT_WIZARD_MIN_CHI);

        if(model_GV.G_TrainGroundClass== GS.CHAR_CLASS.CLASS_FIGHTER)
        {
            chiFire = chiFire_Fighter;
            gChiFullValue = GS.getInt(GS.GV_INT_SKILL_NEED_CHI_FIGHT);
            chiTotalRuneSlashTime = GS.getInt(GS.GV_INT_SKILL_DURATION_FIGHT);
            gSkillScoreWeight = GS.getInt(GS.DB_INT_CLASS_FIGHTER_SKILL_WEIGHT);
            // The setting is stored as a percentage, so 50 becomes a weight of 0.5 in
            // addSkillScore.
            gSkillScoreWeight /= 100f;
        }
        else if(model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_SHAMAN)
        {
            chiFire = chiFire_Shaman;
            gChiFullValue = GS.getInt(GS.GV_INT_SKILL_NEED_CHI_SHAMAN);
            chiTotalHundredFistTime = GS.getInt(GS.GV_INT_SKILL_DURATION_SHAMAN);
            gSkillScoreWeight = GS.getInt(GS.DB_INT_CLASS_SHAMEN_SKILL_WEIGHT);
            gSkillScoreWeight /= 100f;
        }
        else if(model_GV.G_TrainGroundClass == GS.CHAR_CLASS.CLASS_WIZARD)
        {
            chiFire = chiFire_Wizard;
            gChiFullValue = GS.getInt(GS.GV_INT_SKILL_NEED_CHI_WIZARD);
            // Kept so that a miss can restore the requirement after combo reductions.
            gWizardBaseChi = (int)gChiFullValue;
            gSkillScore =  GS.getInt(GS.GV_INT_SKILL_USE_DEFINE_SCORE_WIZARD);
            bWizardComboDecreaseChi = GS.getBool(GS.GV_BOOL_WIZARD_CHI_COMBO_SW);
            bWizardSkillGetChi = GS.getBool(GS.GV_BOOL_WIZARD_SKILL_GIVE_CHI);
        }

        if(!bGuideFirstCombat)
        {
            gChiFullValue = 100;
        }

        updateNeededChiValue();



    }

    public void displayResultPanel()
    {
        statisticPanel.setupDisplay();
        combatResultPanel.setupDisplay();
    }

    /// <summary>
    /// Wizard combo rule: every gWizardPerCombo hits lower the requirement by gWizardChiUnit, but
    /// not below gWizardMinChi. startGame overwrites these defaults from GS.
    /// </summary>
    int gWizardPerCombo = -2;
    int gWizardChiUnit = -1;
    int gWizardMinChi = 2;
    int gWizardBaseChi;

    int gHitNumber;
    public Transform hitTextContainer;
    public GameObject hitTextPrefab;
    /// <summary>
    /// Counts a successful hit. It is skipped during hundred fist and rune slash, so skill taps
    /// neither build combo nor reach the multiplier steps. From the second hit, a pooled label
    /// shows the count, and every tenth hit refreshes the multiplier through setBonusScoreDisplay.
    /// </summary>
    void addCombo()
    {
        if (isDuringHundredFist || isDuringRuneSlash) return;
        gHitNumber++;
        if (gHitNumber > 1)
        {
            GameObject combo = getHitTextFromPool();
            combo.GetComponent<TextMeshProUGUI>().text = gHitNumber.ToString() + "<sub> Combo</sub>";
            combo.transform.SetParent(hitTextContainer);
            combo.transform.localScale = Vector3.one * 2;
            combo.transform.localPosition = Vector3.zero;
        }

        if(gHitNumber>model_GV.G_currentGameHighCombo)
        {
            model_GV.G_currentGameHighCombo = gHitNumber;
        }
        if(gHitNumber%10==0)
        {
            setBonusScoreDisplay();
        }

        // Example: with a step of 5, a unit of 1 and a minimum of 2, a requirement of 18 drops to
        // 17 at hit 5, to 16 at hit 10, and so on until it rests at 2. A miss restores
        // gWizardBaseChi.
        if (bWizardComboDecreaseChi&&gHitNumber% gWizardPerCombo == 0)
        {
            gChiFullValue -= gWizardChiUnit;
            if(gChiFullValue< gWizardMinChi)
            {
                gChiFullValue = gWizardMinChi;
            }

            updateNeededChiValue();
        }

    }

    /// <summary>
    /// Adds one whole requirement to the current chi, so the target reaches full; Mathf.Lerp clamps
    /// anything beyond. During a skill it also resets the skill timer, so the drain restarts from
    /// full.
    /// </summary>
    public void addFullChi()
    {
        chiAddScale.DORestart();
        gCurrentChi += gChiFullValue;
        chiCurrentValue = chiFillIcon.fillAmount;
        chiTargetValue = Mathf.Lerp(chiFillIconStartValue, 1f, gCurrentChi / gChiFullValue);
        chiCurrentUpdateTime = 0;
        if (isDuringHundredFist || isDuringRuneSlash)
        {
            chiCurrentSkillTime = 0;
        }
        chiAddParticle.Emit(2);
    }

    /// <summary>
    /// Empties chi. During a skill the timer jumps to the skill duration, so Update ends the skill
    /// on the next frame.
    /// </summary>
    public void addEmptyChi()
    {
        chiAddScale.DORestart();
        gCurrentChi = 0;
        chiCurrentValue = chiFillIcon.fillAmount;
        chiTargetValue = Mathf.Lerp(chiFillIconStartValue, 1f, gCurrentChi / gChiFullValue);
        chiCurrentUpdateTime = 0;
        if (isDuringHundredFist)
        {
            chiCurrentSkillTime = chiTotalHundredFistTime;
        }
        if (isDuringRuneSlash)
        {
            chiCurrentSkillTime = chiTotalRuneSlashTime;
        }
        chiAddParticle.Emit(2);
    }

    /// <summary>
    /// Adds one chi unit per call and plays a random chi sound. With a requirement of 18 and a unit
    /// of 1, nine calls put the target at 0.57 + 0.43 × 0.5 = 0.785.
    /// </summary>
    public void addChi()
    {
        chiAddScale.DORestart();
        gCurrentChi += gChiUnit;
        chiCurrentValue = chiFillIcon.fillAmount;
        chiTargetValue = Mathf.Lerp(chiFillIconStartValue, 1f, gCurrentChi/gChiFullValue);
        chiCurrentUpdateTime = 0;
        chiAddParticle.Emit(2);
        myAM.playSound(myAM.chiSnd[model_GV.rndAry(myAM.chiSnd.Length)]);
        
        

    }

    void playBonusScoreSndBig()
    {
        myAM.playSound(myAM.bonusScoreBig);
    }

    void playBonusScoreSndMed()
    {
        myAM.playSound(myAM.bonusScoreMed);
    }

    void playBonusScoreSndSmall()
    {
        myAM.playSound(myAM.bonusScoreSmall);
    }

    /// <summary>
    /// Builds the localized message by replacing &lt;value&gt; with the multiplier: no decimals at
    /// multiples of 50 and above 250, one decimal otherwise, so combo 30 shows 1.3 and combo 100
    /// shows 4. The multiplier itself takes effect here. The label starts at the second curve's
    /// position, slides to the first curve's x in 0.5 seconds and fires cb (the sound) on arrival;
    /// a second tween, delayed 2 seconds, slides it back.
    /// </summary>
    void setBonusScoreLabelAnimate(Text labelBonus,TweenCallback cb)
    {
        string bonusMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_BONUS_SCORE");
        float scoreValue = bonusScoreTable(gHitNumber);
        if(gHitNumber%50 == 0 || gHitNumber > 250)
        {
            bonusMessage = bonusMessage.Replace("<value>", scoreValue.ToString("F0"));
        }
        else
        {
            bonusMessage = bonusMessage.Replace("<value>", scoreValue.ToString("F1"));
        }
        
        labelBonus.text = bonusMessage;
        setBonusScoreValue(scoreValue);
        labelBonus.transform.position = bonusScoreReferenceCurve02.transform.position;
        var t01 = labelBonus.transform.DOMoveX(bonusScoreReferenceCurve01.transform.position.x, 0.5f);
        t01.SetEase(bonusScoreReferenceCurve01.easeCurve);
        t01.onComplete = cb;
        var t02 = labelBonus.transform.DOMoveX(bonusScoreReferenceCurve02.transform.position.x, 0.5f).SetDelay(2f);
        t02.SetEase(bonusScoreReferenceCurve02.easeCurve);
    }

    public Text text_bonusScoreSmall;
    public Text text_bonusScoreMed;
    public Text text_bonusScoreBig;
    /// <summary>
    /// Score multiplier applied by addScore and, scaled by the class weight, by addSkillScore; a
    /// miss resets it to 1.
    /// </summary>
    float fCurrentBonusScore = 1;

    public DOTweenAnimation bonusScoreReferenceCurve01;
    public DOTweenAnimation bonusScoreReferenceCurve02;

    public ParticleSystem effect_bonusScoreSmall;
    public ParticleSystem effect_bonusScoreMed;
    public ParticleSystem effect_bonusScoreBig;

    public ParticleSystem effect_bonusTime01;
    public ParticleSystem effect_bonusTime02;

    void setBonusScoreValue(float value)
    {
        fCurrentBonusScore = value;
    }

    /// <summary>
    /// Picks the tier by combo. Multiples of 100 are tested first because they are also multiples
    /// of 50, so 100 and 200 get the big label, and 50 or 150 get the medium one.
    /// </summary>
    void setBonusScoreDisplay()
    {

        if (gHitNumber % 100 == 0)
        {
            setBonusScoreLabelAnimate(text_bonusScoreBig,playBonusScoreSndBig);
            effect_bonusScoreBig.Play();
            obj_gotBonusScoreBigBackground.DORestart();
        }
        else if (gHitNumber % 50 == 0)
        {
            setBonusScoreLabelAnimate(text_bonusScoreMed, playBonusScoreSndMed);
            effect_bonusScoreMed.Emit(20);
            obj_gotBonusScoreMedBackground.DORestart();
        }
        else
        {
            setBonusScoreLabelAnimate(text_bonusScoreSmall, playBonusScoreSndSmall);
            effect_bonusScoreSmall.Emit(20);
            obj_gotBonusScoreSmallBackground.DORestart();
        }
    }



    /// <summary>
    /// Multiplier by combo: small steps within each band of 50, jumps at each multiple of 50, one
    /// point per 10 hits from 250 to 290, and past 300 a linear 20 plus 0.2 per extra hit, so 310
    /// gives 22. Combos without an entry up to 300 give 1; addCombo only calls this at multiples of
    /// 10.
    /// </summary>
    float bonusScoreTable(int comboValue)
    {
        switch(comboValue)
        {
            case 10: return 1.1f;
            case 20: return 1.2f;
            case 30: return 1.3f;
            case 40: return 1.4f;
            case 50: return 2;
            case 60: return 2.1f;
            case 70: return 2.2f;
            case 80: return 2.3f;
            case 90: return 2.4f;
            case 100: return 4;
            case 110: return 4.2f;
            case 120: return 4.4f;
            case 130: return 4.6f;
            case 140: return 4.8f;
            case 150: return 6;
            case 160: return 6.2f;
            case 170: return 6.4f;
            case 180: return 6.6f;
            case 190: return 6.8f;
            case 200: return 8;
            case 210: return 8.2f;
            case 220: return 8.4f;
            case 230: return 8.6f;
            case 240: return 8.8f;
            case 250: return 10;
            case 260: return 11;
            case 270: return 12;
            case 280: return 13;
            case 290: return 14;
            case 300: return 20;
        }
        if (comboValue > 300)
        {
            int diff = comboValue - 300;
            return 20 + 0.2f * diff;
        }
        return 1;

    }

    /// <summary>
    /// Applies the multiplier and truncates the result: 125 points at 2.4 add 300, and at 1.1 add
    /// 137 (137.5 truncated). The same amount goes into the current phase's statistic.
    /// </summary>
    public void addScore(int value)
    {
        if (!gGameStart) return;
        float weightScore= fCurrentBonusScore * value;
        model_GV.G_currentGameScore += (int)weightScore;
        addStatisticScore((int)weightScore);
        updateScore();
    }

    /// <summary>
    /// Wizards always get the fixed gSkillScore. Other classes get the base value plus the
    /// multiplier's surplus scaled by the class weight: 100 points at 2.0 with weight 0.5 give 100
    /// + 100 × 1 × 0.5 = 150. Unlike addScore, this does not check gGameStart or add to the phase
    /// statistic.
    /// </summary>
    public void addSkillScore(int value)
    {
        
        float actualGetScore = gSkillScore;
        if (model_GV.G_TrainGroundClass != GS.CHAR_CLASS.CLASS_WIZARD)
        {
            actualGetScore = value + value * (fCurrentBonusScore - 1) * gSkillScoreWeight;
        }
        model_GV.G_currentGameScore += (int)actualGetScore;
        updateScore();
    }

    float gSkillScoreWeight;
    int gSkillScore;

    public bool bWizardSkillGetChi = false;
    bool bWizardComboDecreaseChi = false;

    public Text text_ScoreCurrent;
    public Text text_ScoreTarget;
    public Text text_ScoreCenter;

    /// <summary>
    /// First checks whether the current phase's target has been met and, once per phase, plays the
    /// reward sound, shows its banner and starts the coin burst. It then shows either
    /// "score/target" on two labels while the target is pending, or the score alone once it is met.
    /// When bGuideFirstCombat is false, neither step runs, so no bonus time can be earned and only
    /// the centered score shows.
    /// </summary>
    public void updateScore()
    {
        string scoreText = model_GV.G_currentGameScore.ToString();
        string targetScoreText = string.Empty;

        if(!bGuideFirstCombat)
        {
            switchScoreDisplay(false);
            text_ScoreCenter.text = scoreText;

            return;
        }

        if (gGamePhase==0)
        {
            if (!bGotBonusTime && model_GV.G_currentGameScore >= BONUS_TIME_01_SCORE)
            {
                bGotBonusTime = true;
                myAM.playSound(myAM.gotBonusTime);
                obj_gotBonusTime01.SetActive(true);
                obj_gotBonusTime01Background.DORestart();
                StartCoroutine(shootCoinWhenGotBounsTime(obj_gotBonusTime01.transform));
                effect_bonusTime01.Emit(20);
                effect_bonusTime02.Emit(10);
            }
        }
        else if(gGamePhase == 1)
        {
            if (!bGotBonusTime && model_GV.G_currentGameScore >= gBonusTimeBaseScore)
            {
                bGotBonusTime = true;
                myAM.playSound(myAM.gotBonusTime);
                obj_gotBonusTime02.SetActive(true);
                obj_gotBonusTime01Background.DORestart();
                StartCoroutine(shootCoinWhenGotBounsTime(obj_gotBonusTime02.transform));
                effect_bonusTime01.Emit(20);
                effect_bonusTime02.Emit(10);

            }
        }
        else if (gGamePhase == 2)
        {
            if (!bGotBonusChest && model_GV.G_currentGameScore >= gBonusTimeBaseScore)
            {
                bGotBonusChest = true;
                myAM.playSound(myAM.gotBonusTime);
                obj_gotBonusChest01.SetActive(true);
                obj_gotBonusTime01Background.DORestart();
                StartCoroutine(shootCoinWhenGotBounsTime(obj_gotBonusChest01.transform));
                effect_bonusTime01.Emit(20);
                effect_bonusTime02.Emit(10);

            }
        }

        if (gGamePhase == 0)
        {
            if (!bGotBonusTime)
            {
                switchScoreDisplay(true);

                scoreText += "/";
                targetScoreText = BONUS_TIME_01_SCORE.ToString();
                text_ScoreCurrent.text = scoreText;
                 text_ScoreTarget.text = targetScoreText;
            }
            else
            {
                switchScoreDisplay(false);
                text_ScoreCenter.text = scoreText;
            }
        }
        else if (gGamePhase == 1)
        {
            if (!bGotBonusTime)
            {
                switchScoreDisplay(true);

                scoreText += "/";
                targetScoreText =gBonusTimeBaseScore.ToString();
                text_ScoreCurrent.text = scoreText;
                text_ScoreTarget.text = targetScoreText;
            }
            else
            {
                switchScoreDisplay(false);
                text_ScoreCenter.text = scoreText;
            }
        }
        else if (gGamePhase == 2)
        {
            if (!bGotBonusChest)
            {
                switchScoreDisplay(true);

                scoreText += "/";
                targetScoreText = gBonusTimeBaseScore.ToString();
                text_ScoreCurrent.text = scoreText;
                text_ScoreTarget.text = targetScoreText;
            }
            else
            {
                switchScoreDisplay(false);
                text_ScoreCenter.text = scoreText;
            }
        }

    }

    /// <summary>
    /// Rolls 50 to 80 and divides by 3 with integer division, so a roll of 65 gives 21 coins. Each
    /// coin is worth 3 and is launched from the banner with a random rightward and upward force,
    /// 0.05 seconds apart.
    /// </summary>
    IEnumerator shootCoinWhenGotBounsTime(Transform t)
    {
        int nTotalCoin = model_GV.rndInt(50, 80);
        nTotalCoin /= 3;
        for( int i=0;i< nTotalCoin;i++)
        {
            float forceX = model_GV.rndFloat(5, 20);
            float forceY = model_GV.rndFloat(0, 15);

            // Coins are instantiated each time under this object rather than taken from a pool.
            GameObject addedCoin = Instantiate(lootboxGoldCoinPrefab, transform);
            addedCoin.transform.position = t.position;
            addedCoin.transform.GetComponent<obj_lootbox_coin>().myLootbox = null;
            addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = 3;
            addedCoin.transform.GetComponent<obj_lootbox_coin>().moveDelay = 1f;
            addedCoin.gameObject.SetActive(true);
            addedCoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, forceY));

            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// True shows the two-part current/target labels; false shows only the centered one.
    /// </summary>
    void switchScoreDisplay(bool sw)
    {
        text_ScoreCurrent.enabled = sw;
        text_ScoreTarget.enabled = sw;
        text_ScoreCenter.enabled = !sw;

    }

    /// <summary>
    /// Entry point for the bonus symbols. The phase was already advanced at time-up, so phase 1
    /// starts the first bonus period and phase 2 the second; in phase 0 nothing happens.
    /// </summary>
    public void enterBonusTime()
    {
        if (gGamePhase == 1)
        {
            enterBonusTime01();
        }
        else if(gGamePhase == 2)
        {
            enterBonusTime02();
        }
    }

    void enterBonusTime01()
    {
        obj_bouns01Symbol.SetActive(false);
        enterBonusTime(BONUS_TIME_VALUE_01);
        updateScore();
    }

    void enterBonusTime02()
    {
        obj_bouns02Symbol.SetActive(false);
        enterBonusTime(BONUS_TIME_VALUE_02);
        updateScore();
    }

    /// <summary>
    /// Replaces rather than extends the remaining time, which is at or below zero at this point. It
    /// then restarts the clock and clears the click-item flag so a new item may appear.
    /// </summary>
    public void enterBonusTime(int additionTime)
    {
        
        countDownTimeer = additionTime;

        if (GS.getBool(GS.DB_BOOL_TEST_FLAG_SHORT_GAME_TIME))
        {
            countDownTimeer = 5;
        }
        gGameStart = true;
        bSpawnClickItem = false;
    }

    List<GameObject> qteButtons = new List<GameObject>();
    /// <summary>
    /// Grays out and disables every registered sigil button; after a miss, Invoke re-enables them
    /// one second later.
    /// </summary>
    public void disableQteButton()
    {
        foreach (GameObject o in qteButtons)
        {
            o.GetComponent<Button>().enabled = false;
            o.GetComponent<Image>().color = Color.gray;
        }
        
    }
    void enableQteButton()
    {
        foreach (GameObject o in qteButtons)
        {
            o.GetComponent<Button>().enabled = true;
            o.GetComponent<Image>().color = Color.white;
        }
    }

    /// <summary>
    /// Queues a shift for Update instead of shifting immediately.
    /// </summary>
    public void setMoveSymbol()
    {
        moveSymbolCount++;
    }

    /// <summary>
    /// Shifts every in-use slot left. The first in-use slot's moveLeft return value, when not null,
    /// is recycled by spawnSigilSymbol, which appends a fresh symbol so the queue keeps its length.
    /// </summary>
    public void moveSymbol()
    {
        ui_sigil_symbol oldOne = null;
        foreach (ui_sigil_symbol o in symbolArray)
        {
            if (o.isInUse)
            {
                if (oldOne == null)
                {
                    oldOne = o.moveLeft();
                }
                else
                {
                    o.moveLeft();
                }
            }

        }

        if (oldOne != null)
        {
            spawnSigilSymbol(oldOne);
        }
    }

    /// <summary>
    /// Core input step. A match against the first queued digit, or any input while the combo test
    /// flag is set, hits the front slime. Only button presses consume the digit and queue a shift;
    /// skill taps pass that digit themselves and leave the queue unchanged. A mismatch resets the
    /// combo and multiplier, restores the wizard requirement, locks the buttons for a second and
    /// counts a miss.
    /// </summary>
    public void descreaseQteSymbols(int btnNum,bool byBtn)
    {
        if (gGameOver) return;

        // symbolString must be non-empty and start with a digit here.
        int first = int.Parse(symbolString.Substring(0, 1));
        if ( first == btnNum || GS.getBool(GS.DB_BOOL_TEST_FLAG_COMBO_TEST))
        {
            if (byBtn)
            {
                if(!bGuideFirstCombat)
                {
                    firstGuidePanel.inputCorrectSigil();
                }
                myAM.playSound(myAM.sigilBtnSounds[sigilSoundIdx]);
                sigilSoundIdx++;
                if(sigilSoundIdx>= myAM.sigilBtnSounds.Length)
                {
                    sigilSoundIdx = 0;
                }
                symbolString = symbolString.Substring(1, symbolString.Length - 1);
                moveSymbolCount++;
            }
            if (slimeArray.Count > 0)
            {
                // The second argument is true for skill taps. Once its myHp is zero or less, the
                // slime is dropped from the front, so the next hit goes to the next slime.
                // addCombo runs even when no slime was left.
                slimeArray[0].GetComponent<obj_slime>().hitMe(false,!byBtn);

                if(slimeArray[0].GetComponent<obj_slime>().myHp<=0)
                {
                    slimeArray.RemoveAt(0);

                } 
            }
            
            addCombo();
        }
        else
        {
            gHitNumber = 0;
            if (bWizardComboDecreaseChi)
            {
                gChiFullValue = gWizardBaseChi;
                updateNeededChiValue();
            }
            setBonusScoreValue(1);
            disableQteButton();
            myAM.playSound(myAM.incorrectSigil);
            addStatisticMiss();
            Invoke("enableQteButton", 1f);
        }

    }

    /// <summary>
    /// Builds every pool once, at Start: smoke and basic slime instances from the prefab arrays,
    /// the six extra monsters, and nine each of tail sparks, magic missiles and hit labels. The
    /// sigil slots already in the scene become the sigil pool, and each gets a random digit that is
    /// appended to symbolString in the same order.
    /// </summary>
    void initObjPool()
    {
        tailSparkPool = new List<GameObject>();
        magicMissilePool = new List<GameObject>();
        sigilSymbolPool = new List<GameObject>();
        slimeNormalPool = new List<GameObject>();
        slimeAcidPool = new List<GameObject>();
        slimeSkeletonPool = new List<GameObject>();
        slimeArray = new List<GameObject>();
        hitTextArray = new List<GameObject>();
        smokeArray = new List<GameObject>();

        //smoke
        foreach(GameObject p in smokePrefabs)
        {
            GameObject smoke = Object.Instantiate(p, objectPoolContainer);
            smokeArray.Add(smoke);
        }

        //sigil
        foreach (ui_sigil_symbol o in symbolArray)
        {
            int symbol = sigilBtnPanel.getQTEDice(model_GV.G_TrainGroundClass);
            symbolString += symbol.ToString();
            o.setSigilColor(symbol);
            sigilSymbolPool.Add(o.gameObject);
        }

        //normal slime
        foreach (GameObject p in slimeNormalPrefabs)
        {
            GameObject slime = Object.Instantiate(p, objectPoolContainer);
            slimeNormalPool.Add(slime);
        }

        //acid slime
        foreach (GameObject p in slimeAcidPrefabs)
        {
            GameObject slime = Object.Instantiate(p, objectPoolContainer);
            slimeAcidPool.Add(slime);
        }

        //skeleton slime
        foreach (GameObject p in slimeSkeletonPrefabs)
        {
            GameObject slime = Object.Instantiate(p, objectPoolContainer);
            slimeSkeletonPool.Add(slime);
        }

        //load and instantiate additional prefap and put allthem i to pool-------------
        for(int i=0;i< 6;i++)
        {
            // Only the first six extra IDs are loaded; spawnSlime draws from indices 0 to 5 in
            // pairs for the low, medium and high tiers.
            spawnSpecialSlime(model_GV.slimeAdditionalIDArray[i]);
        }
        //----------------------------------------------------------------------------

        //tailspark
        for (int i = 0; i < 9; i++)
        {
            GameObject tailSpark = Object.Instantiate(tailSparkPrefab, objectPoolContainer);
            tailSparkPool.Add(tailSpark);
        }
        //magic missile
        for (int i = 0; i < 9; i++)
        {
            GameObject magicMissile = Object.Instantiate(magicMissilePrefab, objectPoolContainer);
            magicMissilePool.Add(magicMissile);
        }
        //hit text
        for (int i = 0; i < 9; i++)
        {
            GameObject hit = Object.Instantiate(hitTextPrefab, objectPoolContainer);
            hitTextArray.Add(hit);
        }
    }


    /// <summary>
    /// Creates the pool for one extra monster and seeds it with a single instance loaded from
    /// Resources under monsterPrefabPath; the prefab name is the ID name plus _Prefabs. An ID not
    /// listed leaves every pool unchanged, and calling this twice for one ID replaces that pool
    /// with a new list.
    /// </summary>
    private void spawnSpecialSlime(model_monster.mID monID)
    {
        GameObject newPrefabs;
        GameObject newPrefabsObject;
        switch (monID)
        {
            case model_monster.mID.SLIME_SHELL:
                SLIME_SHELLPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_SHELL_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_SHELLPool.Add(newPrefabsObject); 
                break;
            case model_monster.mID.SLIME_SWAMP:
                SLIME_SWAMPPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_SWAMP_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_SWAMPPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_SCRAP:
                SLIME_SCRAPPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_SCRAP_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_SCRAPPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_METAL:
                SLIME_METALPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_METAL_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_METALPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_FILTH:
                SLIME_FILTHPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_FILTH_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_FILTHPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_BLOOD:
                SLIME_BLOODPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_BLOOD_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_BLOODPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_TENTACLE:
                SLIME_TENTACLEPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_TENTACLE_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_TENTACLEPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_THORNS:
                SLIME_THORNSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_THORNS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_THORNSPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_GAZER:
                SLIME_GAZERPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_GAZER_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_GAZERPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_CHLORELLA:
                SLIME_CHLORELLAPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_CHLORELLA_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_CHLORELLAPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_MUDDY:
                SLIME_MUDDYPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_MUDDY_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_MUDDYPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_ASH:
                SLIME_ASHPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_ASH_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_ASHPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_INVISIBLE:
                SLIME_INVISIBLEPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_INVISIBLE_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_INVISIBLEPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.OTHMON_FAMILIARS:
                OTHMON_FAMILIARSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/OTHMON_FAMILIARS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                OTHMON_FAMILIARSPool.Add(newPrefabsObject);
                break;

            case model_monster.mID.SLIME_POISON:
                SLIME_POISONPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_POISON_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_POISONPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_FLOATING:
                SLIME_FLOATINGPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_FLOATING_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_FLOATINGPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_CHAOS:
                SLIME_CHAOSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_CHAOS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_CHAOSPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_LAVA:
                SLIME_LAVAPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_LAVA_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_LAVAPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.OTHMON_EVIL_FAMILIARS:
                OTHMON_EVIL_FAMILIARSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/OTHMON_EVIL_FAMILIARS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                OTHMON_EVIL_FAMILIARSPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_MIASMA:
                SLIME_MIASMAPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_MIASMA_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_MIASMAPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_HALLUCINATION:
                SLIME_HALLUCINATIONPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_HALLUCINATION_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_HALLUCINATIONPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.SLIME_GLUTTONY:
                SLIME_GLUTTONYPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/SLIME_GLUTTONY_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                SLIME_GLUTTONYPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.OTHMON_EXPLOSION_FAMILIARS:
                OTHMON_EXPLOSION_FAMILIARSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/OTHMON_EXPLOSION_FAMILIARS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                OTHMON_EXPLOSION_FAMILIARSPool.Add(newPrefabsObject);
                break;
            case model_monster.mID.OTHMON_SIN_FETUS:
                OTHMON_SIN_FETUSPool = new List<GameObject>();
                newPrefabs = (GameObject)Resources.Load(monsterPrefabPath + "/OTHMON_SIN_FETUS_Prefabs");
                newPrefabsObject = Object.Instantiate(newPrefabs, objectPoolContainer);
                OTHMON_SIN_FETUSPool.Add(newPrefabsObject);
                break;
        }


    }
    List<GameObject> hitTextArray;
    /// <summary>
    /// Returns a ready hit label after calling resetUse, and grows the pool when every existing
    /// label is busy.
    /// </summary>
    public GameObject getHitTextFromPool()
    {
        foreach (GameObject o in hitTextArray)
        {
            if (o.GetComponent<ui_hit_text>().isReady)
            {
                o.GetComponent<ui_hit_text>().resetUse();
                return o;
            }

        }
        GameObject hit = Object.Instantiate(hitTextPrefab, objectPoolContainer);
        hitTextArray.Add(hit);
        hit.GetComponent<ui_hit_text>().resetUse();
        return hit;
    }


    public GameObject[] smokePrefabs;
    List<GameObject> smokeArray;
    /// <summary>
    /// When the pool grows, a random smoke prefab is picked, while the initial pool holds one
    /// instance of each prefab.
    /// </summary>
    public GameObject getSmokeFromPool()
    {
        foreach (GameObject o in smokeArray)
        {
            if (o.GetComponent<obj_smoke>().isReady)
            {
                o.GetComponent<obj_smoke>().resetUse();
                return o;
            }
        }
        GameObject smoke = Object.Instantiate(smokePrefabs[model_GV.rndAry(smokePrefabs.Length)], objectPoolContainer);
        smokeArray.Add(smoke);
        smoke.GetComponent<obj_smoke>().resetUse();
        return smoke;
    }

    /// <summary>
    /// New symbols are created under the sigil container rather than the object pool container, so
    /// they appear in the queue row.
    /// </summary>
    public GameObject getSigilSymbolFromPool()
    {
        foreach (GameObject o in sigilSymbolPool)
        {
            if (o.GetComponent<ui_sigil_symbol>().isReady)
            {
                o.GetComponent<ui_sigil_symbol>().resetUse();
                return o;
            }
        }
        GameObject sigilSymbol = Object.Instantiate(sigilSymbolPrefab, sigilSymbolContainer);
        sigilSymbolPool.Add(sigilSymbol);
        sigilSymbol.GetComponent<ui_sigil_symbol>().resetUse();
        return sigilSymbol;
    }

    /// <summary>
    /// Removes the recycled slot from symbolArray, then takes a ready slot, marks it in use, rolls
    /// a digit and appends it to both symbolString and symbolArray, so the last slot always shows
    /// the last digit.
    /// </summary>
    public void spawnSigilSymbol(ui_sigil_symbol oldOne)
    {
        symbolArray.Remove(oldOne);
        GameObject o = getSigilSymbolFromPool();
        o.GetComponent<ui_sigil_symbol>().isInUse = true;
        int symbol = sigilBtnPanel.getQTEDice(model_GV.G_TrainGroundClass);
        symbolString += symbol.ToString();
        o.GetComponent<ui_sigil_symbol>().setSigilColor(symbol);
        symbolArray.Add(o.GetComponent<ui_sigil_symbol>());
    }



    /// <summary>
    /// IDs other than the three basic ones fall back to the normal slime pool. When the pool grows,
    /// a prefab is picked at random with rndInt(0, Length - 1).
    /// </summary>
    public GameObject getSlimeFromPool(model_monster.mID monID)
    {
        GameObject[] targetPrefabs = slimeNormalPrefabs;
        List<GameObject> targetPool = slimeNormalPool;
        switch(monID)
        {
            case model_monster.mID.SLIME_NORMAL:
                targetPrefabs = slimeNormalPrefabs;
                targetPool = slimeNormalPool;
                break;
            case model_monster.mID.SLIME_ACID:
                targetPrefabs = slimeAcidPrefabs;
                targetPool = slimeAcidPool;
                break;
            case model_monster.mID.SLIME_SKELETON:
                targetPrefabs = slimeSkeletonPrefabs;
                targetPool = slimeSkeletonPool;
                break;
        }
        foreach (GameObject o in targetPool)
        {
            if (o.GetComponent<obj_slime>().isReady)
            {
                o.GetComponent<obj_slime>().resetUse();
                return o;
            }
        }
        GameObject slime = Object.Instantiate(targetPrefabs[model_GV.rndInt(0, targetPrefabs.Length-1)], objectPoolContainer);
        targetPool.Add(slime);
        slime.GetComponent<obj_slime>().resetUse();
        return slime;
    }

    /// <summary>
    /// When the pool grows, it clones the pool's first instance rather than loading the prefab
    /// again. monID must be one of the six extra IDs loaded in initObjPool, since only those pools
    /// exist.
    /// </summary>
    public GameObject getAdditionalSlimeFromPool(model_monster.mID monID)
    {
        List<GameObject> targetPool = SLIME_SHELLPool;

        switch (monID)
        {
            case model_monster.mID.SLIME_SHELL:
                targetPool = SLIME_SHELLPool;
                break;
            case model_monster.mID.SLIME_SWAMP:
                targetPool = SLIME_SWAMPPool;
                break;

            case model_monster.mID.SLIME_SCRAP:
                targetPool = SLIME_SCRAPPool;
                break;
            case model_monster.mID.SLIME_METAL:
                targetPool = SLIME_METALPool;
                break;
            case model_monster.mID.SLIME_FILTH:
                targetPool = SLIME_FILTHPool;
                break;
            case model_monster.mID.SLIME_BLOOD:
                targetPool = SLIME_BLOODPool;
                break;
            case model_monster.mID.SLIME_TENTACLE:
                targetPool = SLIME_TENTACLEPool;
                break;
            case model_monster.mID.SLIME_THORNS:
                targetPool = SLIME_THORNSPool;
                break;
            case model_monster.mID.SLIME_GAZER:
                targetPool = SLIME_GAZERPool;
                break;
            case model_monster.mID.SLIME_CHLORELLA:
                targetPool = SLIME_CHLORELLAPool;
                break;
            case model_monster.mID.SLIME_MUDDY:
                targetPool = SLIME_MUDDYPool;
                break;
            case model_monster.mID.SLIME_ASH:
                targetPool = SLIME_ASHPool;
                break;
            case model_monster.mID.SLIME_INVISIBLE:
                targetPool = SLIME_INVISIBLEPool;
                break;
            case model_monster.mID.OTHMON_FAMILIARS:
                targetPool = OTHMON_FAMILIARSPool;
                break;

            case model_monster.mID.SLIME_POISON:
                targetPool = SLIME_POISONPool;
                break;
            case model_monster.mID.SLIME_FLOATING:
                targetPool = SLIME_FLOATINGPool;
                break;
            case model_monster.mID.SLIME_CHAOS:
                targetPool = SLIME_CHAOSPool;
                break;
            case model_monster.mID.SLIME_LAVA:
                targetPool = SLIME_LAVAPool;
                break;
            case model_monster.mID.OTHMON_EVIL_FAMILIARS:
                targetPool = OTHMON_EVIL_FAMILIARSPool;
                break;
            case model_monster.mID.SLIME_MIASMA:
                targetPool = SLIME_MIASMAPool;
                break;
            case model_monster.mID.SLIME_HALLUCINATION:
                targetPool = SLIME_HALLUCINATIONPool;
                break;
            case model_monster.mID.SLIME_GLUTTONY:
                targetPool = SLIME_GLUTTONYPool;
                break;
            case model_monster.mID.OTHMON_EXPLOSION_FAMILIARS:
                targetPool = OTHMON_EXPLOSION_FAMILIARSPool;
                break;
            case model_monster.mID.OTHMON_SIN_FETUS:
                targetPool = OTHMON_SIN_FETUSPool;
                break;
        }
        foreach (GameObject o in targetPool)
        {
            if (o.GetComponent<obj_slime>().isReady)
            {
                o.GetComponent<obj_slime>().resetUse();
                return o;
            }
        }
        GameObject newMon = Object.Instantiate(targetPool[0], objectPoolContainer);
        targetPool.Add(newMon);
        newMon.GetComponent<obj_slime>().resetUse();
        return newMon;
    }

    public GameObject getTailSparkFtomPool()
    {
        foreach (GameObject o in tailSparkPool)
        {
            if (o.GetComponent<obj_chi_tailspark>().isReady)
            {
                o.GetComponent<obj_chi_tailspark>().resetUse();
                return o;
            }
        }
        GameObject newSpark = Object.Instantiate(tailSparkPrefab, objectPoolContainer);
        tailSparkPool.Add(newSpark);
        newSpark.GetComponent<obj_chi_tailspark>().resetUse();
        return newSpark;
    }

    public GameObject getMagicMissileFromPool()
    {
        foreach (GameObject o in magicMissilePool)
        {
            if (o.GetComponent<obj_particle_lighting>().isReady)
            {
                o.GetComponent<obj_particle_lighting>().resetUse();
                return o;
            }
        }
        GameObject newMW = Object.Instantiate(magicMissilePrefab, objectPoolContainer);
        magicMissilePool.Add(newMW);
        newMW.GetComponent<obj_particle_lighting>().resetUse();
        return newMW;
    }



    /// <summary>
    /// Plays the zero-chi particle burst.
    /// </summary>
    void chiBecomeZero()
    {
        chiZeroParticle.Play();
    }

    /// <summary>
    /// Counts the trigger both globally and in the phase statistics, then grays the background and
    /// runs the blast coroutine.
    /// </summary>
    void triggerRuneBlast()
    {
        model_GV.G_TG_SkillTriger++;
        addStatisticSkillTrigger();
        isDuringRuneBlast = true;
        backgroundImage.DOColor(Color.gray, 0.5f);
        StartCoroutine(ComposeEffect_RuneBlast_add());
    }

    /// <summary>
    /// Takes every slime except the last out of slimeArray, empties the gauge at once, waits 0.85
    /// seconds, then strikes each taken slime in order with a pooled missile every 0.1 seconds,
    /// alternating two lightning sounds. The last slime stays as the target for normal input. At
    /// the end the full sprite is hidden and the background restored.
    /// </summary>
    IEnumerator ComposeEffect_RuneBlast_add()
    {
        List<GameObject> tempSlimeArray = new List<GameObject>();
        while(slimeArray.Count>1)
        {
            tempSlimeArray.Add(slimeArray[0]);
            slimeArray.RemoveAt(0);
        }
        rb_blast.Emit(2);
        ps_circle.Emit(1);
        myAM.playSound(myAM.triggerSkill);
        gCurrentChi = 0;
        chiCurrentValue = chiFillIcon.fillAmount;
        chiTargetValue = Mathf.Lerp(chiFillIconStartValue, 1f, gCurrentChi / gChiFullValue);
        chiCurrentUpdateTime = 0;

        yield return new WaitForSeconds(0.75f);

        yield return new WaitForSeconds(0.1f);

        bool sndToggle = true;
        while (tempSlimeArray.Count>0)
        {
            GameObject magicMissile = getMagicMissileFromPool();
            magicMissile.transform.parent = slimeSpawnContainer;
            magicMissile.transform.position = tempSlimeArray[0].transform.position;
            magicMissile.GetComponent<obj_particle_lighting>().setDisplay(0);
            if(sndToggle)
            {
                myAM.playSound(myAM.lighting1);
            }
            else
            {
                myAM.playSound(myAM.lighting2);
            }
            sndToggle = !sndToggle;
            tempSlimeArray[0].GetComponent<obj_slime>().hitMe(true,true);
            tempSlimeArray.RemoveAt(0);
            yield return new WaitForSeconds(0.1f);
        }

        model_GV.setImageAlpha(usFullSprite, 0);
        isDuringRuneBlast = false;
        backgroundImage.DOColor(Color.white, 0.5f);
    }

    /// <summary>
    /// Skill tap for the rune slash. It passes the current first digit, so the check always matches
    /// and hits the front slime, but addCombo returns early during the skill, so no combo is
    /// counted. The hint hand hides on the sixth tap.
    /// </summary>
    public void OnClickRuneSlashBtn(bool xScale)
    {
        descreaseQteSymbols(int.Parse(symbolString.Substring(0, 1)), false);
        myAM.playSound(myAM.runeSlashHit[model_GV.rndAry(myAM.runeSlashHit.Length)]);
        if(xScale)
        {
            backgroundAnimateEffect.DORestartById("Slash_XScale");
        }
        else
        {
            backgroundAnimateEffect.DORestartById("Slash_YScale");
        }

        slashHandHintCount++;
        if(slashHandHintCount > 5)
        {
            obj_slashHand.SetActive(false);
        }
    }

    /// <summary>
    /// Enters the rune slash. It hides the sigil row and buttons so only the slash input remains,
    /// shows the slash hint, and starts the shared opening coroutine, which zeroes the skill timer
    /// after 0.5 seconds.
    /// </summary>
    void triggerRuneSlash()
    {
        ps_runeSlashStartEffect.Play();
        backgroundImage.DOColor(Color.gray, 1f);
        model_GV.G_TG_SkillTriger++;
        addStatisticSkillTrigger();
        isDuringRuneSlash = true;
        sprite_hundredFistBtn2.SetActive(true);
        StartCoroutine(ComposeEffect_HundredFist_add());
        sigilSymbolContainer.gameObject.SetActive(false);
        sigilBtnPanel.gameObject.SetActive(false);
        obj_slashHand.SetActive(true);
        slashHandHintCount = 0;
    }

    /// <summary>
    /// Ends the rune slash: empties chi and both gauge endpoints, then restores the sigils one
    /// second later through displaySigil.
    /// </summary>
    void endRuneSlash()
    {
        ps_runeSlashStartEffect.Stop();
        ps_runeSlashEndEffect.Emit(4);
        myAM.playSound(myAM.skillEnd);
        gCurrentChi = 0;
        chiCurrentValue = 0;
        chiTargetValue = 0;
        isDuringRuneSlash = false;
        sprite_hundredFistBtn2.SetActive(false);
        chiCurrentSkillTime = 0;
        Invoke("displaySigil", 1);
        backgroundImage.DOColor(Color.white, 1f);
        obj_slashHand.SetActive(false);
    }

    /// <summary>
    /// Skipped if a skill became active during the one-second delay, which leaves the sigils hidden
    /// for that skill.
    /// </summary>
    void displaySigil()
    {
        if (isDuringRuneSlash || isDuringHundredFist) return;
        sigilSymbolContainer.gameObject.SetActive(true);
        sigilBtnPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Plays the opening effects and zeroes the skill timer 0.5 seconds later.
    /// </summary>
    IEnumerator ComposeEffect_RuneSlash_add()
    {
        ps_circle.Emit(2);
        ps_start.Emit(1);
        myAM.playSound(myAM.triggerSkill);
        yield return new WaitForSeconds(0.5f);
        chiCurrentSkillTime = 0;
    }

    /// <summary>
    /// Skill tap for hundred fist, using the same self-matching digit as the rune slash tap. It
    /// shakes the monsters and background and hides the hint on the sixth tap.
    /// </summary>
    public void OnClickHundredFistBtn()
    {
        descreaseQteSymbols(int.Parse(symbolString.Substring(0, 1)),false);
        myAM.playSound(myAM.hundredFistHit);
        monsterAnimateEffect.DORestartById("Punch_Earthquake");
        backgroundAnimateEffect.DORestartById("Punch_Shake");

        clickHandHintCount++;
        if(clickHandHintCount>5)
        {
            obj_clickHand.SetActive(false);
        }
    }

    int clickHandHintCount;
    int slashHandHintCount;

    /// <summary>
    /// Follows the same sequence as triggerRuneSlash, with the hundred fist effect, button and
    /// click hint.
    /// </summary>
    void triggerHundredFist()
    {
        ps_hundredEffect.Play();
        model_GV.G_TG_SkillTriger++;
        addStatisticSkillTrigger();
        isDuringHundredFist = true;
        sprite_hundredFistBtn1.SetActive(true);

        backgroundImage.DOColor(Color.gray, 1f);
        StartCoroutine(ComposeEffect_HundredFist_add());
        sigilSymbolContainer.gameObject.SetActive(false);
        sigilBtnPanel.gameObject.SetActive(false);
        obj_clickHand.SetActive(true);
        clickHandHintCount = 0;
    }

    /// <summary>
    /// Same as endRuneSlash, and also destroys gEffectHundredFist when it is set.
    /// </summary>
    void endHundredFist()
    {
        ps_hundredEffect.Stop();
        ps_hundredEndEffect.Emit(4);
        myAM.playSound(myAM.skillEnd);
        gCurrentChi = 0;
        chiCurrentValue = 0;
        chiTargetValue = 0;
        isDuringHundredFist = false;
        sprite_hundredFistBtn1.SetActive(false);
        chiCurrentSkillTime = 0;

        if (gEffectHundredFist != null)
        {
            Object.DestroyObject(gEffectHundredFist);
            gEffectHundredFist = null;
        }
        obj_clickHand.SetActive(false);
        backgroundImage.DOColor(Color.white, 1f);
        Invoke("displaySigil", 1);
    }

    GameObject gEffectHundredFist;

    /// <summary>
    /// Plays the opening effects and resets the skill timer after 0.5 seconds, so the drain starts
    /// from full at that point.
    /// </summary>
    IEnumerator ComposeEffect_HundredFist_add()
    {
        ps_circle.Emit(2);
        ps_start.Emit(1);
        myAM.playSound(myAM.triggerSkill);
        yield return new WaitForSeconds(0.5f);
        chiCurrentSkillTime = 0;

    }

    /// <summary>
    /// Arms the current phase's click item at t and returns whether it did. Phase 0 waits until
    /// half of GAME_TIME remains (30 of 60 seconds) unless the spawn test flag is set; phase 1
    /// waits until three quarters of BONUS_TIME_VALUE_01 remain (30 of 40); phase 2 has no wait.
    /// Test gameplay uses the phase-specific setup instead of setFunctionAll.
    /// </summary>
    public bool spwanClickObject(Transform t)
    {
        if(gGamePhase == 0)
        {
            if (countDownTimeer> GAME_TIME*0.5f && !GS.getBool(GS.DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN))
            {
                return false;
            }

            if (model_GV.G_TEST_GAMEPLAY == 1)
            {
                currentClickItemArray[0].setFunctionPhase01(t);
            }
            else
            {
                currentClickItemArray[0].setFunctionAll(t);
            }

        }
        else if(gGamePhase == 1)
        {
            if (countDownTimeer > BONUS_TIME_VALUE_01 * 0.75f )
            {
                return false;
            }

            if (model_GV.G_TEST_GAMEPLAY == 1)
            {
                currentClickItemArray[1].setFunctionPhase02(t);
            }
            else
            {
                currentClickItemArray[1].setFunctionAll(t);
            }
        }
        else if (gGamePhase == 2)
        {
            currentClickItemArray[2].setFunctionAll(t);
        }
        
        bSpawnClickItem = true;
        myAM.playSound(myAM.click_item_appear);

        return true;
    }

    public Transform optionButton;
    public bool bSpawnClickItem;
    public obj_drop_click_item[] currentClickItemArray;
    public obj_drop_click_item currentClickItem;

    /// <summary>
    /// Applies a collected item's effect. Chi items fill or empty the gauge, score goes through
    /// addScore with its multiplier, and time items shift the countdown by a fixed amount.
    /// </summary>
    public void handelClickItem(obj_drop_click_item.clickItemType itemID)
    {
        switch (itemID)
        {
            case obj_drop_click_item.clickItemType.ITEM_ADD_CHI: addFullChi(); break;
            case obj_drop_click_item.clickItemType.ITEM_ADD_SCORE: addScore(obj_drop_click_item.SCORE_ADJUST_VALUE); break;
            case obj_drop_click_item.clickItemType.ITEM_ADD_TIME: countDownTimeer += obj_drop_click_item.TIME_ADJUST_VALUE; break;
            case obj_drop_click_item.clickItemType.ITEM_SUB_CHI: addEmptyChi(); break;
            case obj_drop_click_item.clickItemType.ITEM_SUB_TIME: countDownTimeer -= obj_drop_click_item.TIME_ADJUST_VALUE; break;
        }
    }

    /// <summary>
    /// Takes a pooled smoke and places it one unit above pos at unit scale.
    /// </summary>
    public void putSmoke(Vector3 pos)
    {
        GameObject smoke = getSmokeFromPool();
        smoke.transform.SetParent(slimeSpawnContainer);
        smoke.transform.position = pos;
        smoke.transform.position = new Vector3(smoke.transform.position.x, smoke.transform.position.y + 1f, smoke.transform.position.z);
        smoke.transform.localScale = Vector3.one;
        
    }

    /// <summary>
    /// Each slime rolls dice100 against two cutoffs that drop as the highest combo grows: 60 and 40
    /// below combo 20, 50 and 30 from 20, and 40 and 20 from 40. The top band uses rndInt(0, 2) on
    /// monArray, the middle band rndInt(0, 1), and the bottom band takes the normal slime. Before
    /// that, the first met kill counter among those the band checks swaps in an extra monster of
    /// its tier and clears it: the top band checks high, medium, then low; the middle band medium,
    /// then low; the bottom band low only. Combo 45 with roll 35 lands in the middle band.
    /// </summary>
    public void spawnSlime(int number)
    {
        
        for(int i=0;i< number;i++)
        {
            int dice = model_GV.dice100();

            int sp2_dice = 40;
            int sp1_dice = 60;
            model_monster.mID[] monArray = {model_monster.mID.SLIME_NORMAL, model_monster.mID.SLIME_ACID,model_monster.mID.SLIME_SKELETON};
            model_monster.mID monID;

            if (GS.getBool(GS.DB_BOOL_TEST_FLAG_ALWAYS_ADDITION_MONSTER_IN_COMBAT))
            {
                monID = model_GV.slimeAdditionalIDArray[model_GV.rndAry(model_GV.slimeAdditionalIDArray.Length)];
            }
            else
            {
                if(model_GV.G_currentGameHighCombo>= SKELETON_SLIME_COMBO)
                {
                    sp1_dice = 40;
                    sp2_dice = 20;
                }
                else if (model_GV.G_currentGameHighCombo >= ACID_SLIME_COMBO)
                {
                    sp1_dice = 50;
                    sp2_dice = 30;
                }
                else
                {
                    sp1_dice = 60;
                    sp2_dice = 40;
                }
                if (dice>=sp1_dice)
                {
                    if (model_GV.G_monHighKill >= SP_APPEAR_KILL_HIGH)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(4,5)];
                        model_GV.G_monHighKill = 0;
                    }
                    else if (model_GV.G_monMedKill >= SP_APPEAR_KILL_MED)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(2,3)];
                        model_GV.G_monMedKill = 0;
                    }
                    else if (model_GV.G_monLowKill >= SP_APPEAR_KILL_LOW)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(0, 1)];
                        model_GV.G_monLowKill = 0;
                    }
                    else
                    {
                        monID = monArray[model_GV.rndInt(0, 2)];
                    }
                }
                else if ( dice >= sp2_dice)
                {
                    if (model_GV.G_monMedKill >= SP_APPEAR_KILL_MED)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(2, 3)];
                        model_GV.G_monMedKill = 0;
                    }
                    else if (model_GV.G_monLowKill >= SP_APPEAR_KILL_LOW)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(0, 1)];
                        model_GV.G_monLowKill = 0;
                    }
                    else
                    {
                        monID = monArray[model_GV.rndInt(0, 1)];
                    }
                }
                else
                {
                    if (model_GV.G_monLowKill >= SP_APPEAR_KILL_LOW)
                    {
                        monID = model_GV.slimeAdditionalIDArray[model_GV.rndInt(0, 1)];
                        model_GV.G_monLowKill = 0;
                    }
                    else
                    {
                        monID = monArray[0];
                    }
                }
            }

            GameObject slime;
            if (monID == model_monster.mID.SLIME_NORMAL || monID == model_monster.mID.SLIME_ACID || monID == model_monster.mID.SLIME_SKELETON)
            {
                slime = getSlimeFromPool(monID);
            }
            else
            {
                slime = getAdditionalSlimeFromPool(monID);
            }

            

            model_monster mon = model_monster.getMonsterByID(monID);
            slime.GetComponent<obj_slime>().setMon(mon);
            slime.transform.SetParent(slimeSpawnContainer);

            // 找出第一個未被使用的點位
            Transform posTF = monPosArray[model_GV.rndInt(0, monPosArray.Length - 1)];
            // The random default point is kept only when every point is in use. The loop stops at
            // the first free point, so the list holds at most one entry, and the pick below takes
            // that first free point and marks it in use.
            List<Transform> availableTransforms = new List<Transform>();
            
            foreach (Transform d in monPosArray)
            {
                if (!d.GetComponent<obj_mon_start_point>().isInUse)
                {
                    availableTransforms.Add(d);
                    break;
                }
            }

            // 如果有未被使用的點位，使用該點位
            if (availableTransforms.Count > 0)
            {
                posTF = availableTransforms[model_GV.rndInt(0, availableTransforms.Count - 1)];
                posTF.GetComponent<obj_mon_start_point>().isInUse = true;
            }
            float randomY = 0;
            // Jitters only x, by up to 0.2 units; y stays at the point's height, which sets the
            // scale below.
            float randomX = model_GV.rndFloat(-0.2f, 0.2f);
            slime.transform.position = new Vector3(posTF.position.x + randomX, posTF.position.y + randomY);

            // Scale runs from 1.2 at the height of monPosArray[0] to 0.6 at the last point's
            // height, and the sorting order follows it: 1.2 gives 20 + 24 = 44 and 0.6 gives 32,
            // so larger slimes draw on top.
            float scaleValue = Mathf.Lerp(0.6f, 1.2f, (monPosArray[monPosArray.Length - 1].position.y - slime.transform.position.y) / (monPosArray[monPosArray.Length - 1].position.y - monPosArray[0].position.y));
            slime.transform.localScale = Vector3.one * scaleValue;
            slime.transform.GetComponent<SpriteRenderer>().sortingOrder = 20 + (int)(scaleValue * 20);
            // The slime keeps a back reference to this controller, its spawn point and its scale;
            // reInitTween is called only after position and scale are set.
            slime.GetComponent<obj_slime>().myGameCTL = this;
            slime.GetComponent<obj_slime>().myPosPoint = posTF.GetComponent<obj_mon_start_point>();
            slime.GetComponent<obj_slime>().scaleValue = scaleValue;
            slime.GetComponent<obj_slime>().reInitTween();
            slimeArray.Add(slime);
        }
    }

    /// <summary>
    /// Entry point for the sigil buttons; presses are ignored unless the clock is running.
    /// </summary>
    public void pressQTEBtn(int myNumber, ui_sigil_btn caller)
    {
        if (!gGameStart) return;
        
        descreaseQteSymbols(myNumber,true);

    }

    public void addQTEBtnToList(GameObject o)
    {
        qteButtons.Add(o);
    }

    public Transform getObjectPoolContainer()
    {
        return objectPoolContainer;
    }

    /// <summary>
    /// Besides stopping Update, this freezes the held click item's physics, hides its images and
    /// pauses its fade tween; unPauseGame reverses each step.
    /// </summary>
    public void pauseGame()
    {
        bGameIsPause = true;
        if (currentClickItem != null)
        {
            currentClickItem.GetComponent<Rigidbody2D>().simulated = !bGameIsPause;
            currentClickItem.GetComponent<Image>().enabled = !bGameIsPause;
            currentClickItem.imageFadeIcon.GetComponent<Image>().enabled = !bGameIsPause;
            currentClickItem.imageFadeIcon.DOPause();
        }
    }
    public void unPauseGame()
    {
        bGameIsPause = false;
        if (currentClickItem != null)
        {
            currentClickItem.GetComponent<Rigidbody2D>().simulated = !bGameIsPause;
            currentClickItem.GetComponent<Image>().enabled = !bGameIsPause;
            currentClickItem.imageFadeIcon.GetComponent<Image>().enabled = !bGameIsPause;
            currentClickItem.imageFadeIcon.DOPlay();
        }
    }

    /// <summary>
    /// Routes score into phase buckets: phases 0 to 2 map to statistics 01 to 03, and the miss and
    /// skill counters below use the same mapping.
    /// </summary>
    void addStatisticScore(int value)
    {
        if (gGamePhase == 0)
        {
            model_GV.G_statistic_score_01 += value;
        }
        else if (gGamePhase == 1)
        {
            model_GV.G_statistic_score_02 += value;
        }
        else if (gGamePhase == 2)
        {
            model_GV.G_statistic_score_03 += value;
        }
    }

    void addStatisticMiss()
    {
        if (gGamePhase == 0)
        {
            model_GV.G_statistic_miss_01++;
        }
        else if (gGamePhase == 1)
        {
            model_GV.G_statistic_miss_02++;
        }
        else if (gGamePhase == 2)
        {
            model_GV.G_statistic_miss_03++;
        }
    }

    void addStatisticSkillTrigger()
    {
        if (gGamePhase == 0)
        {
            model_GV.G_statistic_skill_trigger_01++;
        }
        else if (gGamePhase == 1)
        {
            model_GV.G_statistic_skill_trigger_02++;
        }
        else if (gGamePhase == 2)
        {
            model_GV.G_statistic_skill_trigger_03++;
        }
    }

    /// <summary>
    /// Records the collected item for the current phase, both in model_GV and directly on the
    /// statistic panel's labels.
    /// </summary>
    public void setStaticItem(obj_drop_click_item.clickItemType itemID, string funtionString, Sprite img)
    {
        if(gGamePhase == 0)
        {
            model_GV.G_statistic_item_01 = (int)itemID;
            statisticPanel.text_item_01.text = funtionString;
            statisticPanel.image_item_icon_01.sprite = img;
        }
        else if (gGamePhase == 1)
        {
            model_GV.G_statistic_item_02 = (int)itemID;
            statisticPanel.text_item_02.text = funtionString;
            statisticPanel.image_item_icon_02.sprite = img;
        }
        else if (gGamePhase == 2)
        {
            model_GV.G_statistic_item_03 = (int)itemID;
            statisticPanel.text_item_03.text = funtionString;
            statisticPanel.image_item_icon_03.sprite = img;
        }


    }

    /// <summary>
    /// Writes the current chi requirement to the test label after each change.
    /// </summary>
    void updateNeededChiValue()
    {
        text_testChi.text = "[測試]必殺技需氣："+((int)gChiFullValue).ToString();
    }

    public Text text_testChi;

    public GameObject[] backGroundArray;
    public panel_Background_CTL bgCTL;

    public ui_statistic_panel statisticPanel;
    public ctl_first_guide firstGuidePanel;

    public RectTransform rootPanel;
    /// <summary>
    /// Read from saved data in Awake. False runs the first-guide flow: guide panel shown, option
    /// button hidden, a chi requirement of 100, a centered score only, no bonus targets and no
    /// automatic skill.
    /// </summary>
    public bool bGuideFirstCombat;

}

/*
 * Runs a timed local combat minigame. The player presses sigil buttons that match a queue of
 * colored symbols, and each correct press moves the queue on; chi gauges for the player and the
 * enemy fill up and fire each side's main skill when full. Start builds the pools, sets up both
 * combatants from model_GV selections, resets the HP bars and the countdown, and then calls
 * startGame. Each frame, Update (unless paused) applies one queued symbol shift, counts down
 * GAME_TIME, ends the round on zero HP or when time runs out, and animates both gauges by lerping
 * over chiTotalUpdateTime. symbolString holds one digit per queued symbol in queue order, and it
 * must stay in step with symbolArray.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Photon;

public class ctl_pvp_local_game : PunBehaviour, obj_chi_tailspark.ITailSparkHandle, ui_sigil_btn.ISigilBtnHandle, ui_sigil_symbol.ISigilSymbolHandle, panel_Option_CTL.IOptionCTL
{
    /// <summary>
    /// Set when the round ends; descreaseQteSymbols ignores presses once it is true.
    /// </summary>
    private bool                    gGameOver = false;
    private bool gGameStart = false;
    private bool bGameIsPause = false;

    public ctl_pvp_local_combat combatCTL;
    public List<ui_sigil_symbol> symbolArray;
    public Transform sigilSymbolContainer;
    public GameObject sigilSymbolPrefab;

    /// <summary>
    /// Pending left shifts; Update uses up one per frame, so several fast correct presses are
    /// spread over consecutive frames.
    /// </summary>
    private int moveSymbolCount = 0;
    public panel_sigil_button sigilBtnPanel;

    public Transform objectPoolContainer;

    public TextMeshProUGUI text_countdown;
    /// <summary>
    /// Seconds left in the round, counted down from GAME_TIME.
    /// </summary>
    private float countDownTimeer;
    public GameObject obj_endSymbol;

    public Image image_PlayerChiFillIcon;
    public DOTweenAnimation chiAddScale;
    public ParticleSystem chiAddParticle;
    public ParticleSystem particle_PlayerChiFire;
    public ParticleSystem particle_AttackEnemy;
    /// <summary>
    /// Player chi is counted in whole units toward gChiFullValue; chiCurrentValue and
    /// chiTargetValue are the gauge fill amounts the Update lerp runs between, timed by
    /// chiCurrentUpdateTime.
    /// </summary>
    private float gCurrentChi;
    private float gChiUnit;
    private float gChiFullValue;
    private float chiTargetValue;
    private float chiCurrentValue;
    private float chiTotalUpdateTime = 0.3f;
    private float chiCurrentUpdateTime;

    public Transform SparkSpawnPoint;
    public Image image_EnemyChiFillIcon;
    public DOTweenAnimation enemyChiAddScale;
    public ParticleSystem particle_EnemyChiFire;
    private float gEnemyCurrentChi;
    private float gEnemyChiUnit;
    private float gEnemyChiFullValue;
    private float enemyChiTargetValue;
    private float enemyChiCurrentValue;
    private float enemyChiCurrentUpdateTime;
    /// <summary>
    /// Seconds between automatic enemy chi units; setEnemySkillIcon overwrites it with the
    /// monster's Speed.
    /// </summary>
    public float fEnemySpeed = 2f;
    private float fCurrentEnemySpeed;

    public Image playerSkillAttackEmptySprite;
    public Image playerSkillAttackFullSprite;
    public ui_skill_icon playerSkill01EmptySprite;
    public ui_skill_icon playerSkill02EmptySprite;
    public Image enemySkillAttackEmptySprite;
    public Image enemySkillAttackFullSprite;
    public ui_skill_icon enemySkill01EmptySprite;
    public ui_skill_icon enemySkill02EmptySprite;

    public obj_fillBar image_PlayerHPBar;
    public TextMeshProUGUI text_PlayerHP;

    public obj_fillBar image_EnemyHPBar;
    public TextMeshProUGUI text_EnemyHP;

    public bool isDuringHundredFist = false;
    private float chiTotalHundredFistTime = 5f;
    private float chiCurrentHundredFistTime = 0f;

    public ParticleSystem ps_circle;
    public ParticleSystem ps_start;

    public GameObject sprite_hundredFistBtn;

    public bool isDuringRuneBlast = false;
    public ParticleSystem rb_circle;
    public ParticleSystem rb_spark;
    public ParticleSystem rb_blast;

    public ParticleSystem chiZeroParticle;

    public Transform tranCombatEnemyContainer;
    public obj_combatEnemy[] aryCombatEnemy;
    public obj_combatEnemy oCombatEnemyObj;
    //////////////// sigil symbol 的操作
    
    private string symbolString = string.Empty;
    /// <summary>
    /// Sigil buttons registered through addQTEBtnToList; a wrong press disables and grays all of
    /// them at once.
    /// </summary>
    private List<GameObject> qteButtons = new List<GameObject>();

    /// <summary>
    /// Round length in seconds.
    /// </summary>
    private float GAME_TIME = 90;
    /// <summary>
    /// Fill amount that stands for empty chi; the gauges draw only between 0.71 and 1.
    /// </summary>
    private float CHI_FILL_ICON_START_VALUE = 0.71f;
    /// <summary>
    /// Chi fire emission rate at a full gauge; it scales linearly down to 0 at an empty gauge.
    /// </summary>
    private float MAX_CHIFIRE_EMITRATE = 20f;
    

    //////////////// 物件池
    public GameObject tailSparkPrefab;
    private List<GameObject> sigilSymbolPool;
    private List<GameObject> tailSparkPool;

    private void updateCountdownText(float currentTime)
    {
        // The cast truncates the time, so 3.7 seconds left shows as "3".
        int newTime = (int)currentTime;
        text_countdown.text = (newTime).ToString();
    }
	void Start ()
    {
        // The pool setup also seeds symbolString. setPlayerSkillIcon and setEnemySkillIcon must
        // run before startGame, which reads each combatant's Skill_Main.Chi.
        initObjPool();
        setPlayerSkillIcon();
        setEnemySkillIcon();
        
        // setValue animates from the current fill up to full instead of jumping there.
        image_PlayerHPBar.setValue( 1f );
        image_EnemyHPBar.setValue( 1f );
        countDownTimeer = GAME_TIME;
        updateCountdownText( countDownTimeer );

        sigilBtnPanel.setupDisplay( (int)model_GV.G_TrainGroundClass, true );

        startGame();
	}


	void Update ()
    {
        if(bGameIsPause)
            return;

        // Only one queued shift is applied per frame.
        if(moveSymbolCount > 0)
        {
            moveSymbolCount--;
            moveSymbol();
        }

        if(gGameStart)
        {
            countDownTimeer -= Time.deltaTime;

            // HP is checked before the timer. The player's HP is tested first, so if both reach 0
            // together the round counts as a loss. endGame shows the end symbol after two seconds,
            // while a timeout shows it at once.
            if(combatCTL.oCombatPlayer.Hp <= 0 || combatCTL.oCombatEnemy.Hp <= 0)
            {
                gGameStart = false;
                gGameOver = true;

                if( combatCTL.oCombatPlayer.Hp <= 0 )
                    StartCoroutine(endGame(false));
                else
                    StartCoroutine(endGame(true));
            }
            else
            {
                if( countDownTimeer <= 0 )
                {
                    gGameStart = false;
                    gGameOver = true;
                    updateCountdownText( 0 );
                    obj_endSymbol.SetActive( true );
                }
                else
                {
                    updateCountdownText(countDownTimeer);
                }
            }
            ///////////// chi
            chiCurrentUpdateTime += Time.deltaTime;
            // Lerp clamps t to 1, so after 0.3 seconds the gauge holds at its target until the
            // next chi change.
            float chiValue = Mathf.Lerp( chiCurrentValue, chiTargetValue, chiCurrentUpdateTime / chiTotalUpdateTime );
            image_PlayerChiFillIcon.fillAmount = chiValue;
            // triggerAttackSkill sets the target back to the empty value, so the gauge drains over
            // the next 0.3 seconds instead of firing again each frame.
            if( chiValue >= 1f )
            {
                triggerAttackSkill();
            }

            // Maps the fill from 0.71..1 onto 0..1; for example, a fill of 0.855 gives 0.5, so the
            // emission rate is 10 and the full-rune alpha is 0.5.
            chiValue = ( image_PlayerChiFillIcon.fillAmount - CHI_FILL_ICON_START_VALUE ) / ( 1f - CHI_FILL_ICON_START_VALUE );
            particle_PlayerChiFire.emissionRate = MAX_CHIFIRE_EMITRATE * chiValue;
            model_GV.setImageAlpha( playerSkillAttackFullSprite, chiValue );

            ////////////// Enemy chi
            enemyChiCurrentUpdateTime += Time.deltaTime;
            float enemyChiValue = Mathf.Lerp( enemyChiCurrentValue, enemyChiTargetValue, enemyChiCurrentUpdateTime / chiTotalUpdateTime );
            image_EnemyChiFillIcon.fillAmount = enemyChiValue;
            if( enemyChiValue >= 1f )
            {
                triggerEnemyAttackSkill();
            }

            // Reuses chiValue for the enemy gauge, with the same mapping as the player's.
            chiValue = ( image_EnemyChiFillIcon.fillAmount - CHI_FILL_ICON_START_VALUE ) / ( 1f - CHI_FILL_ICON_START_VALUE );
            particle_EnemyChiFire.emissionRate = MAX_CHIFIRE_EMITRATE * chiValue;
            model_GV.setImageAlpha( enemySkillAttackFullSprite, chiValue );

            // The enemy gains one chi unit each time fEnemySpeed seconds have passed.
            fCurrentEnemySpeed += Time.deltaTime;
            if( fCurrentEnemySpeed > fEnemySpeed )
            {
                fCurrentEnemySpeed = 0;
                addEnemyChi();
            }
        }
	}

    private IEnumerator endGame(bool isWin)
    {
        // Waits two seconds so the final hit can play out before the end symbol appears.
        yield return new WaitForSeconds(2);

        obj_endSymbol.SetActive( true );
    }
    /// <summary>
    /// Resets both chi counts. The full values come from each side's main skill Chi, so one unit
    /// fills 1/Chi of the visible gauge range.
    /// </summary>
    public void startGame()
    {
        gGameStart = true;

        gCurrentChi = 0f;
        gChiUnit = 1f;
        gChiFullValue = combatCTL.oCombatPlayer.Skill_Main.Chi;

        gEnemyCurrentChi = 0f;
        gEnemyChiUnit = 1f;
        gEnemyChiFullValue = combatCTL.oCombatEnemy.Skill_Main.Chi;
    }

    /// <summary>
    /// Turns off the Button component, so the button ignores clicks while still shown in gray.
    /// </summary>
    public void disableQteButton()
    {
        foreach(GameObject go in qteButtons)
        {
            go.GetComponent<Button>().enabled = false;
            go.GetComponent<Image>().color = Color.gray;
        }
    }

    private void enableQteButton()
    {
        foreach(GameObject go in qteButtons)
        {
            go.GetComponent<Button>().enabled = true;
            go.GetComponent<Image>().color = Color.white;
        }
    }

    private void updateCombo()
    {
       
    }

    public void setMoveSymbol()
    {
        moveSymbolCount++;
    }
    /// <summary>
    /// Every in-use symbol is shifted left. The first non-null value that moveLeft returns is kept
    /// and then recycled through spawnSigilSymbol after the loop, because changing symbolArray
    /// inside the foreach would throw.
    /// </summary>
    public void moveSymbol()
    {
        ui_sigil_symbol oldSymbol = null;
		foreach(ui_sigil_symbol usymbol in symbolArray)
        {
			if(usymbol.isInUse)
			{
	            if(oldSymbol == null)
	            {
	                oldSymbol = usymbol.moveLeft();
	            }
	            else
	            {
	                usymbol.moveLeft();
	            }
			}
        }
        if(oldSymbol != null)
        {
            spawnSigilSymbol(oldSymbol);
        }
    }

    /// <summary>
    /// Compares the pressed number with the first digit of symbolString. For example, with "2013",
    /// pressing 2 leaves "013" and queues one shift, while pressing 1 disables all buttons for one
    /// second.
    /// </summary>
    public void descreaseQteSymbols( int btnNum )
    {
        if( gGameOver )
            return;
        
        int firstSymbol = int.Parse( symbolString.Substring( 0, 1 ) );
        if( firstSymbol == btnNum )
        {
            symbolString = symbolString.Substring( 1, symbolString.Length-1 );
            moveSymbolCount++;
        }
        else
        {
            disableQteButton();
            // Invoke looks up the method by name, so renaming enableQteButton would silently stop
            // the buttons from coming back.
            Invoke("enableQteButton", 1);
        }
    }


    /// <summary>
    /// Each preplaced symbol gets a random type in list order, and that type is appended to
    /// symbolString, so the string starts out matching the on-screen queue. Nine tail sparks are
    /// created ahead of time.
    /// </summary>
    private void initObjPool()
    {
        tailSparkPool = new List<GameObject>();
        sigilSymbolPool = new List<GameObject>();
        
        foreach(ui_sigil_symbol symbol in symbolArray )
        {
            int myType = sigilBtnPanel.getQTEDice( model_GV.G_TrainGroundClass );
            symbolString += myType;
            symbol.setSigilColor( myType );
            sigilSymbolPool.Add( symbol.gameObject );
        }
        
        for(int i=0; i<9; i++)
        {
            GameObject go = Instantiate( tailSparkPrefab, objectPoolContainer );
            tailSparkPool.Add( go );
        }
    }
    /// <summary>
    /// Returns the first pooled symbol whose isReady is true, after calling resetUse on it; if none
    /// is ready, a new one is created and added, so the pool only grows.
    /// </summary>
    public GameObject getSigilSymbolFromPool()
    {
        foreach(GameObject o in sigilSymbolPool)
        {
            if( o.GetComponent<ui_sigil_symbol>().isReady )
            {
                o.GetComponent<ui_sigil_symbol>().resetUse();
                return o;
            }
        }
        GameObject go = Instantiate( sigilSymbolPrefab, sigilSymbolContainer );
        sigilSymbolPool.Add( go );
        go.GetComponent<ui_sigil_symbol>().resetUse();
        return go;
    }
    /// <summary>
    /// Takes the recycled symbol out of the list and appends a new one to the end of both
    /// symbolArray and symbolString, so the list order and the digit order stay aligned.
    /// </summary>
    public void spawnSigilSymbol(ui_sigil_symbol oldOne)
    {
        symbolArray.Remove(oldOne);
        GameObject go = getSigilSymbolFromPool();
		go.GetComponent<ui_sigil_symbol>().isInUse = true;

        int myType = sigilBtnPanel.getQTEDice( model_GV.G_TrainGroundClass );
        symbolString += myType;
        go.GetComponent<ui_sigil_symbol>().setSigilColor( myType );

        symbolArray.Add(go.GetComponent<ui_sigil_symbol>());
    }
    /// <summary>
    /// Same pooling rule as for the symbols: reuse the first ready spark, or create a new one and
    /// add it.
    /// </summary>
    public GameObject getTailSparkFtomPool()
    {
        foreach(GameObject o in tailSparkPool)
        {
            if( o.GetComponent<obj_chi_tailspark>().isReady )
            {
                o.GetComponent<obj_chi_tailspark>().resetUse();
                return o;
            }
        }
        GameObject go = Instantiate( tailSparkPrefab, objectPoolContainer );
        tailSparkPool.Add( go );
        go.GetComponent<obj_chi_tailspark>().resetUse();
        return go;
    }

    private void setPlayerSkillIcon()
    {
        //// 測試用的*****
        combatCTL.oCombatPlayer = new model_pvp_monster();
        combatCTL.oCombatPlayer.KeyName = "Player";
        combatCTL.oCombatPlayer.Skill_Main = model_skill.composeSkill( model_GV.getSkillSlot( 1, model_GV.G_TrainGroundClass ), model_GV.G_TrainGroundClass );

        combatCTL.oCombatPlayer.Skill_Sub01 = model_skill.composeSkill( model_GV.getSkillSlot( 2, model_GV.G_TrainGroundClass ), model_GV.G_TrainGroundClass );
        combatCTL.oCombatPlayer.Skill_Sub02 = model_skill.composeSkill( model_GV.getSkillSlot( 3, model_GV.G_TrainGroundClass ), model_GV.G_TrainGroundClass );

        playerSkillAttackEmptySprite.sprite = model_GV.loadRuneSprite( combatCTL.oCombatPlayer.Skill_Main.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Disable );
        playerSkillAttackFullSprite.sprite = model_GV.loadRuneSprite( combatCTL.oCombatPlayer.Skill_Main.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Enable );
        
        playerSkill01EmptySprite.setSkillImage( combatCTL.oCombatPlayer.Skill_Sub01 );
        playerSkill02EmptySprite.setSkillImage( combatCTL.oCombatPlayer.Skill_Sub02 );
        playerSkill01EmptySprite.setReady();
        playerSkill02EmptySprite.setReady();

        combatCTL.oCombatPlayer.MaxHp = model_GV.getPlayerHP( model_GV.G_TrainGroundClass );
        combatCTL.oCombatPlayer.Hp = combatCTL.oCombatPlayer.MaxHp;
        text_PlayerHP.text = combatCTL.oCombatPlayer.Hp.ToString( "F0" );
    }

    /// <summary>
    /// Uses the first scene enemy whose myMonPictID matches ePvpCombatMonID; if none matches,
    /// oCombatEnemyObj keeps whatever it already held.
    /// </summary>
    private void setEnemySkillIcon()
    {
        foreach( obj_combatEnemy o in aryCombatEnemy )
        {
            if( o.myMonPictID == model_GV.ePvpCombatMonID )
            {
                model_GV.resetParent( o.transform, tranCombatEnemyContainer );
                o.setupEnemy( model_GV.ePvpCombatMonID );
                oCombatEnemyObj = o;
                break;
            }
        }

        model_pvp_monster m = oCombatEnemyObj.oCombatEnemy;
        combatCTL.oCombatEnemy = m;
        fEnemySpeed = combatCTL.oCombatEnemy.Speed;

        enemySkillAttackEmptySprite.sprite = model_GV.loadRuneSprite( m.Skill_Main.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Disable );
        enemySkillAttackFullSprite.sprite = model_GV.loadRuneSprite( m.Skill_Main.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Enable );

        enemySkill01EmptySprite.setSkillImage( m.Skill_Sub01 );
        enemySkill02EmptySprite.setSkillImage( m.Skill_Sub02 );
        enemySkill01EmptySprite.setReady();
        enemySkill02EmptySprite.setReady();

        text_EnemyHP.text = m.Hp.ToString( "F0" );
    }


    private void triggerAttackSkill()
    {
        // Resets the player's chi to zero and aims the gauge back at the empty value, starting
        // from the current fill.
        ps_circle.Emit( 1 );
        ps_start.Emit( 1 );
        particle_AttackEnemy.Emit(2);

		gCurrentChi = 0f;
		chiCurrentValue = image_PlayerChiFillIcon.fillAmount;
		chiTargetValue = Mathf.Lerp( CHI_FILL_ICON_START_VALUE, 1f, gCurrentChi / gChiFullValue );
		chiCurrentUpdateTime = 0;

        combatCTL.triggerPlayerMainSkill();
    }

    public void updateHPBar()
    {
        text_PlayerHP.text = combatCTL.oCombatPlayer.Hp.ToString( "F0" );
        // Bars take the HP ratio, and the text uses "F0", so 12.6 HP shows as "13".
        image_PlayerHPBar.setValue( combatCTL.oCombatPlayer.Hp / combatCTL.oCombatPlayer.MaxHp );

        text_EnemyHP.text = combatCTL.oCombatEnemy.Hp.ToString( "F0" );
        image_EnemyHPBar.setValue( combatCTL.oCombatEnemy.Hp / combatCTL.oCombatEnemy.MaxHp );
    }

    public void addEnemyChi()
    {
        // Works like addChi for the enemy, without the extra particles.
        enemyChiAddScale.DORestart( false );
        gEnemyCurrentChi += gEnemyChiUnit;
        enemyChiCurrentValue = image_EnemyChiFillIcon.fillAmount;
        enemyChiTargetValue = Mathf.Lerp( CHI_FILL_ICON_START_VALUE, 1f, gEnemyCurrentChi / gEnemyChiFullValue );
        enemyChiCurrentUpdateTime = 0;
    }

    private void triggerEnemyAttackSkill()
    {
        // Restarts every DOTweenAnimation on the enemy object to play its attack motion.
        DOTweenAnimation[] doTween = oCombatEnemyObj.GetComponents<DOTweenAnimation>();
        foreach( DOTweenAnimation dot in doTween )
        {
            dot.DORestart( false );
        }

        gEnemyCurrentChi = 0f;
        enemyChiCurrentValue = image_EnemyChiFillIcon.fillAmount;
        enemyChiTargetValue = Mathf.Lerp( CHI_FILL_ICON_START_VALUE, 1f, gEnemyCurrentChi / gEnemyChiFullValue );
        enemyChiCurrentUpdateTime = 0;

        combatCTL.triggerEnemyMainSkill();
    }

    public void pressQTEBtn(int myNumber, ui_sigil_btn caller)
    {
        descreaseQteSymbols( myNumber );
    }

    public void addQTEBtnToList(GameObject o)
    {
        qteButtons.Add( o );
    }

    //////////////////////tailSpark局部
    public void addTailSparkAtSigil(Transform t)
    {
        GameObject go = getTailSparkFtomPool();
        // Parenting through transform.parent keeps the world position, and the spark is then
        // placed exactly on the sigil before it starts moving.
        go.transform.parent = SparkSpawnPoint;
        go.transform.position = t.position;
        go.GetComponent<obj_chi_tailspark>().setupMove();
    }

    public void addChi()
    {
        chiAddScale.DORestart( false );
        gCurrentChi += gChiUnit;
        chiCurrentValue = image_PlayerChiFillIcon.fillAmount;
        // For example, with a full value of 4 and 2 units of chi, the target is 0.71 + 0.29 × 0.5
        // = 0.855.
        chiTargetValue = Mathf.Lerp( CHI_FILL_ICON_START_VALUE, 1f, gCurrentChi / gChiFullValue );
        chiCurrentUpdateTime = 0;
        chiAddParticle.Emit(2);
    }

    public Transform getObjectPoolContainer()
    {
        return objectPoolContainer;
    }

    public void pauseGame()
    {
        // Only Update is gated; pending Invoke calls, coroutines and DOTween animations keep
        // running.
        bGameIsPause = true;
    }

    public void unPauseGame()
    {
        bGameIsPause = false;
    }

    //////////////////////////////////RPCs
    enum RPC_ID
    {
        RPC_ADD_CHI,
        RPC_ATTACK_SKILL
    }
    private void checkRPC(RPC_ID rID)
    {
        // RPC_ADD_CHI broadcasts DoAttack with a damage of 5 to every client, this one included;
        // other ids send nothing.
        PhotonView p = PhotonView.Get(this);
        switch(rID)
        {
        case RPC_ID.RPC_ADD_CHI:
            p.RPC("DoAttack", PhotonTargets.All, 5);
            break;
        default:
            break;
        }
    }

    [PunRPC]
    private void DoAttack(int damage, PhotonMessageInfo info)
    {
        // The sending client ignores its own broadcast.
        if( info.sender.IsLocal )
            return;
    }
}

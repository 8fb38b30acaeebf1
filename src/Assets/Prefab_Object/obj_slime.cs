/*
 * Drives one pooled slime: it takes damage, plays hit feedback, and on death counts the kill and
 * awards chi, score and drops. setMon loads its stats, resetUse reactivates it with a random idle
 * phase, and reInitTween builds paused punch tweens that hitMe restarts on each hit. When hp
 * reaches zero, hitMe records the kill and whether a skill caused it. destroyMySelf then scores
 * it, asks myGameCTL for a replacement, returns the slime to the pool and may drop a click item, a
 * gold coin or a story scroll. The kill counters in model_GV are shared by all slimes, so drop
 * timing depends on the kill total of the whole game.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class obj_slime : MonoBehaviour
{
    public Animator myAnimator;
    public ParticleSystem particle_Hit;
    public ParticleSystem particle_Bubble;
    public ctl_pve_game myGameCTL;
    public model_monster.mID myID;
    public int myHp;
    /// <summary>
    /// Max hp is kept to sort kills into the 1, 3 and 5 tiers and to gate the click-item drop.
    /// </summary>
    int myMaxHp;
    public int myScore;

    public bool isReady;
    public obj_mon_start_point myPosPoint;
    public AudioClip[] hitSound;
    public AudioClip[] deadHitSound;
    public AudioClip[] disappearSound;
    /// <summary>
    /// Starts as the not-found code and holds the last story ID chosen in destroyMySelf.
    /// </summary>
    int sID = obj_chest_loot.NO_FOUND_ERROR_CODE;
    DOTweenAnimation[] myHitAnimateArray;
    bool bKillBySkill = false;
    /// <summary>
    /// Set by getStoryDropID together with the ID it returns, and only read when that ID is valid.
    /// </summary>
    obj_chest_loot.lootType sType;
    public float scaleValue;

    public void setMon(model_monster m)
    {
        this.myID = m.ID;
        this.myHp = m.hp;
        this.myMaxHp = m.hp;
        this.myScore = m.score;
    }

    public void hitFinish()
    {
        
    }

    private DG.Tweening.Tweener punchScaleTween;
    private DG.Tweening.Tweener punchRotate;
    
    private DG.Tweening.Tweener moveTween;

    /// <summary>
    /// A rune blast kills outright; any other hit removes one hp, so a 3 hp slime dies on the third
    /// normal hit.
    /// </summary>
    public void hitMe(bool byRuneBlast, bool bySkill)
    {
        
        if (byRuneBlast)
        {
            myHp = 0;
        }
        else
        {
            myHp--;
        }
        

        float pScaleX = transform.localScale.x;
        float npScaleX = transform.localScale.x;
        int score = model_GV.rndInt(5, 10);

        if (myHp <= 0)
        {
            // Stored for destroyMySelf, which sends the score to addSkillScore or addScore
            // depending on it.
            bKillBySkill = bySkill;

            // Null until reInitTween runs; the tweens are paused and not auto-killed, so each hit
            // can replay them from the start.
            if (punchScaleTween != null)
            {
                punchScaleTween.Restart(true);
            }
            if (punchRotate != null)
            {
                punchRotate.Restart(true);
            }

            myAnimator.SetBool("bAttack", true);
            particle_Hit.Emit(1);
            particle_Bubble.Emit(6);
            myGameCTL.myAM.playSound(deadHitSound[model_GV.rndAry(deadHitSound.Length)]);
            // Counted here, before destroyMySelf, so the drop checks there already include this
            // kill.
            model_GV.G_currentGameKill++;
            // A max hp other than 1, 3 or 5 adds to no tier counter.
            if (myMaxHp == 1)
            {
                model_GV.G_monLowKill++;
            }
            else if (myMaxHp == 3)
            {
                model_GV.G_monMedKill++;
            }
            else if (myMaxHp == 5)
            {
                model_GV.G_monHighKill++;
            }

            //is wizard skill add chi point bonus
            if (!bySkill || myGameCTL.bWizardSkillGetChi)
            {
                Invoke("giveChi", 1.2f);
            }
        }
        else
        {
            if (punchScaleTween != null)
            {
                punchScaleTween.Restart(true);
            }
            if (punchRotate != null)
            {
                punchRotate.Restart(true);
            }

            particle_Hit.Emit(1);
            particle_Bubble.Emit(6);
            myGameCTL.myAM.playSound(hitSound[model_GV.rndAry(hitSound.Length)]);
        }

    }

    void giveChi()
    {
        // The pooled spark is placed at the slime, under the same parent, before setupMove starts
        // it.
        GameObject g = myGameCTL.getTailSparkFtomPool();
        g.transform.parent = transform.parent;
        g.transform.position = transform.position;
        g.GetComponent<obj_chi_tailspark>().setupMove();
    }

    /// <summary>
    /// Kill bookkeeping runs first: score, a replacement spawn, smoke, freeing the pool slot and
    /// spawn point, then deactivation. Drops come last and use this slime's position.
    /// </summary>
    public void destroyMySelf()
    {
        if (this.bKillBySkill)
        {
            myGameCTL.addSkillScore(myScore);
        }
        else
        {
            myGameCTL.addScore(myScore);
        }

        //create new one
        myGameCTL.spawnSlime(1);

        //i am gone
        myGameCTL.putSmoke(this.transform.position);

        this.isReady = true;
        myPosPoint.isInUse = false;

        this.gameObject.SetActive(false);
        myGameCTL.myAM.playSound(disappearSound[model_GV.rndAry(disappearSound.Length)]);

        //if game guider, dont do below
        if (!myGameCTL.bGuideFirstCombat)
        {
            return;
        }

        bool clickItemSpawned = false;
        //Item Spawn Logic
        if (
            (myMaxHp == 5 && !myGameCTL.bSpawnClickItem && model_GV.G_monHighKill > 1) ||
            (GS.getBool(GS.DB_BOOL_TEST_FLAG_CLICK_ITEM_SPAWN) && !myGameCTL.bSpawnClickItem) //Testing flag
           )
        {
            clickItemSpawned = myGameCTL.spwanClickObject(this.transform);
        }

        //if item not spawn, spawn others
        if (!clickItemSpawned)
        {
            //spawn Gold Coin
            if (model_GV.G_currentGameKill % 5 == 0)
            {
                if (model_GV.dice100() > 20 && myGameCTL.gGoldCoinDropCurrent < myGameCTL.gGoldCoinDropTotal)
                {
                    myGameCTL.gGoldCoinDropCurrent++;
                    //do add gold coin
                    addGoldCoin();
                }
            }
            //spawn Story
            else if (model_GV.G_currentGameKill % 101 == 0 && myGameCTL.gStoryDrop)
            {
                this.sID = getStoryDropID();

                if (sID != obj_chest_loot.NO_FOUND_ERROR_CODE)
                {
                    addStoryScroll(sID, sType);
                }
                // Cleared even when no free story exists, so one qualifying kill uses up the
                // chance.
                myGameCTL.gStoryDrop = false;
            }
        }

    }

    /// <summary>
    /// Returns a free story ID and sets sType to its source. If only one source has a free ID, that
    /// source is used; if both do, dice100() above 50 picks the monster book and anything else
    /// picks the world story; if neither does, it returns the not-found code.
    /// </summary>
    int getStoryDropID()
    {
        int tempMon = getFreeID_MONSTERBOOK_STORY();
        int tempWorld = getFreeID_WORLDSTORY();

        if (tempMon == obj_chest_loot.NO_FOUND_ERROR_CODE && tempWorld != obj_chest_loot.NO_FOUND_ERROR_CODE)
        {
            sType = obj_chest_loot.lootType.LT_WORLDSTORY;
            return tempWorld;
        }
        else if (tempMon != obj_chest_loot.NO_FOUND_ERROR_CODE && tempWorld == obj_chest_loot.NO_FOUND_ERROR_CODE)
        {
            sType = obj_chest_loot.lootType.LT_MONSTERBOOK_STORY;
            return tempMon;
        }
        else if (tempMon != obj_chest_loot.NO_FOUND_ERROR_CODE && tempWorld != obj_chest_loot.NO_FOUND_ERROR_CODE)
        {
            if (model_GV.dice100() > 50)
            {
                sType = obj_chest_loot.lootType.LT_MONSTERBOOK_STORY;
                return tempMon;
            }
            else
            {
                sType = obj_chest_loot.lootType.LT_WORLDSTORY;
                return tempWorld;
            }
        }
        else
        {
            return obj_chest_loot.NO_FOUND_ERROR_CODE;
        }


    }

    int getFreeID_WORLDSTORY()
    {
        // Refreshes the static free list before it is read.
        WorldStory.initFreeStoryArray();


        if (WorldStory.story_free.Count > 0)
        {
            model_GV.reshuffleList<WorldStory.WorldStoryID>(WorldStory.story_free);
            return (int)WorldStory.story_free[(model_GV.rndAry(WorldStory.story_free.Count))];
        }
        else
        {
            return obj_chest_loot.NO_FOUND_ERROR_CODE;
        }
    }

    
    /// <summary>
    /// Builds candidate IDs 1 to 275, removes each one the player owns and returns a random one
    /// from what is left; owned values outside that range, or repeated values, change nothing.
    /// </summary>
    int getFreeID_MONSTERBOOK_STORY()
    {
        List<int> userList = GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_STORY);


        List<int> tList = new List<int>();
        for (int i = 1; i < 276; i++)
        {
            tList.Add(i);
        }

        model_GV.reshuffleList<int>(tList);

        for (int i = 0; i < userList.Count; i++)
        {
            tList.Remove(userList[i]);
        }

        if (tList.Count > 0)
        {
            return tList[model_GV.rndAry(tList.Count)];
        }
        else
        {
            return obj_chest_loot.NO_FOUND_ERROR_CODE;
        }
    }



    void addGoldCoin()
    {
        // Created under the pool container, then moved to the slime's parent and placed 0.7 units
        // above the slime.
        GameObject g = GameObject.Instantiate(myGameCTL.goldCoinPrefab[model_GV.rndAry(myGameCTL.goldCoinPrefab.Length)], myGameCTL.getObjectPoolContainer());

        g.transform.parent = this.transform.parent;
        g.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.7f, this.transform.position.z);

        g.SetActive(true);

        // Drifts up to one unit left or right over 2 s; after 1.5 s, a second tween flies the coin
        // to the gold label in 0.4 s and then calls moveEnd on the coin.
        DG.Tweening.Tweener t1 = g.transform.DOLocalMoveX(model_GV.rndFloat(-1f, 1f), 2f);
        t1.SetRelative();

        DG.Tweening.Tweener t = g.transform.DOMove(myGameCTL.goldTextLabel.position, 0.4f);
        t.SetDelay(1.5f);
        t.onComplete = g.GetComponent<obj_gold_coin>().moveEnd;
    }


    void addStoryScroll(int storyID , obj_chest_loot.lootType storyType)
    {
        GameObject g = GameObject.Instantiate(myGameCTL.storyScrollPrefab, myGameCTL.getObjectPoolContainer());

        g.transform.parent = this.transform.parent;
        g.transform.position = this.transform.position;

        g.SetActive(true);
        // The ID and type must be set before moveEnd runs, because moveEnd grants the story from
        // them.
        g.GetComponent<obj_story_scroll>().storyID = storyID;
        g.GetComponent<obj_story_scroll>().storyType = storyType;

        // Rises one unit in 0.3 s, then after 1.5 s flies to the option button and calls the
        // scroll's moveEnd.
        DG.Tweening.Tweener t1 = g.transform.DOLocalMoveY(1f, 0.3f);
        t1.SetRelative();

        DG.Tweening.Tweener t = g.transform.DOMove(myGameCTL.optionButton.position, 0.4f);
        t.SetDelay(1.5f);
        t.onComplete = g.GetComponent<obj_story_scroll>().moveEnd;
    }

    public void resetUse()
    {
        this.isReady = false;
        // Collects every DOTweenAnimation on this object each time the slime is reused.
        myHitAnimateArray = this.transform.GetComponents<DOTweenAnimation>();
        this.gameObject.SetActive(true);
        
        //init animation
        myAnimator.speed = 0;
        // The animator is frozen, and after 0.1 s randomAnimate starts the idle at a random point,
        // so pooled slimes do not move in sync.
        Invoke("randomAnimate", 0.1f);
        
    }

    /// <summary>
    /// Kills any earlier tweens so repeated calls do not stack them, then rebuilds the punch
    /// tweens, paused, for hitMe. Four familiar-type IDs also get an endless yoyo bob of 0.2 units
    /// up and back, with each leg taking from 0.5 s to 1.5 s depending on the ID; other IDs get no
    /// bob.
    /// </summary>
    public void reInitTween()
    {
        if (punchScaleTween != null) punchScaleTween.Kill(false);
        if (punchRotate != null) punchRotate.Kill(false);
        if (moveTween != null) moveTween.Kill(false);


        punchScaleTween = this.transform.DOPunchScale(new Vector3(0.3f,-0.4f,0.0f), 0.4f,5,0.0f);
        punchRotate = this.transform.DOPunchRotation(new Vector3(0.0f, 0.0f, 7.0f), 0.4f,10,1);

        punchScaleTween.SetAutoKill(false);
        punchScaleTween.Pause();

        punchRotate.SetAutoKill(false);
        punchRotate.Pause();

        if(myID == model_monster.mID.OTHMON_EVIL_FAMILIARS)
        {
            moveTween = this.transform.DOMove(new Vector3(0, 0.2f, 0), 0.6f).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
        else if (myID == model_monster.mID.OTHMON_EXPLOSION_FAMILIARS)
        {
            moveTween = this.transform.DOMove(new Vector3(0, 0.2f, 0), 0.5f).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        }
        else if (myID == model_monster.mID.OTHMON_FAMILIARS)
        {
            moveTween = this.transform.DOMove(new Vector3(0, 0.2f, 0), 0.7f).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
        else if (myID == model_monster.mID.OTHMON_SIN_FETUS)
        {
            moveTween = this.transform.DOMove(new Vector3(0, 0.2f, 0), 1.5f).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        }



    }

    void randomAnimate()
    {
        float ranTime = model_GV.getRndtime();
        // The third argument is the normalized start time inside the clip.
        myAnimator.Play("SlimeA_Idle01", 0, ranTime);
        myAnimator.speed = 1;
    }
}

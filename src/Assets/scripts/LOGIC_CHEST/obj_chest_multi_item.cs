/*
 * Runs one tappable chest. Start decides whether it is a mimic, a press shrinks it, and the
 * release plays the open animation and hands the opening to the result panel or the buy-chest
 * controller, whichever is set. openFinish then either shows the mimic or plays effects and starts
 * a wait that the skip button can cut short before the chest closes. The shared flag
 * model_GV.gMimicAppear is set when a mimic shows and cleared on a normal open, so a mimic never
 * follows a mimic. The coin methods spawn coin prefabs at the effect's position and throw them
 * upward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;

public class obj_chest_multi_item : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    public ui_result_panel resultPanelCTL;
    public obj_end_symbol endPanelCTL;
    public chestCTL buyChestCTL;

    public Animator myAnimator;
    public Transform myContainer;
    public bool bEnableClick;
    public AudioClip myOpenSound;
    /// <summary>
    /// Set by a press while clicking is enabled. A release only opens the chest after such a press.
    /// </summary>
    private bool bIsPressed;

    public ParticleSystem particleBGLight01;
    public ParticleSystem particleBGLight02;
    public GameObject particleObj01;
    public GameObject particleObj02;

    public GameObject btnSkip;

    /// <summary>
    /// pressSkipButton sets the total to 0, so the wait loop in openChestFinish ends at its next
    /// 0.1 s check.
    /// </summary>
    private float gotItemWaitTimeTotal = 5.0f;
    private float gotItemWaitTimeCurrent = 0.0f;

    /// <summary>
    /// Start always overwrites this default.
    /// </summary>
    public bool bIsMimic = true;

    public GameObject lootboxCopperCoinPrefab;
    public GameObject lootboxGoldCoinPrefab;

    public AudioClip[] gold_appear_snd;
    public Transform container_goldCoin;
    public GameObject mimicObject;
    public AudioClip mimicSound;

    void Start()
    {
        // If the last chest was a mimic, this one is never a mimic. Otherwise the roll rndInt(1,
        // 10) must equal 5, or the test flag forces a mimic.
        if (model_GV.gMimicAppear == false)
        {
            //Spot mimic
            if (model_GV.rndInt(1, 10) == 5 || GS.getBool(GS.DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR) == true)
            {
                bIsMimic = true;
            }
            else
            {
                bIsMimic = false;
            }
        }
        else
        {
            //It's not time to spot mimic!
            bIsMimic = false;
        }
    }

    public void openFinish()
    {
        if (bIsMimic)
        {
            // The collider is turned off so the mimic chest can't be tapped again.
            GetComponent<BoxCollider2D>().enabled = false;
            mimicObject.SetActive(true);
            model_GV.gMimicAppear = true;
        }
        else
        {
            model_GV.gMimicAppear = false;

            particleObj02.GetComponent<ParticleSystem>().Play();
            // The open sound plays through the result panel. Failing that, it plays through the
            // buy controller, but only when that controller has exactly one item.
            if (resultPanelCTL != null)
            {
                resultPanelCTL.myAM.playSound(resultPanelCTL.myAM.rankup_chest);
            }
            else if ((buyChestCTL != null) && (buyChestCTL.gTotalItemNumber == 1))
            {
                //Play chest open effect
                buyChestCTL.myAM.playSound(buyChestCTL.myAM.rankup_chest);
            }
            StartCoroutine(openChestFinish());
        }
    }

    IEnumerator openChestFinish()
    {
        // Waits one second after opening, then blocks further taps and shows the skip button.
        yield return new WaitForSeconds(1.0f);

        GetComponent<BoxCollider2D>().enabled = false;
        btnSkip.SetActive(true);

        // Counts in 0.1 s steps up to 5.0, so the wait lasts about five seconds unless skip is
        // pressed.
        while (gotItemWaitTimeCurrent < gotItemWaitTimeTotal)
        {
            gotItemWaitTimeCurrent += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }

        // On the result-panel path the EXP bar comes back, the chest item is hidden, and the
        // parent group is destroyed a second later. A buy controller with more than one item does
        // nothing here.
        if (resultPanelCTL != null)
        {
            resultPanelCTL.enableEXPBar();
            resultPanelCTL.obj_ChestItem.SetActive(false);

            DestroyObject(transform.parent.gameObject, 1.0f);
        }
        else if ((buyChestCTL != null) && (buyChestCTL.gTotalItemNumber == 1))
        {
            closeChestPanel();
        }
    }

    public void closeChestPanel()
    {
        // Stops the particle objects now, then destroys the whole parent group five seconds later.
        particleObj01.SetActive(false);
        particleObj02.SetActive(false);

        DestroyObject(transform.parent.gameObject, 5.0f);
    }

    public void hideChestImage()
    {
        // Fades the sprite to transparent over one second, starting after a 0.5 s delay.
        Tweener tw = GetComponent<SpriteRenderer>().DOFade(0, 1.0f);
        tw.SetDelay(0.5f);

        particleBGLight01.Stop();
        particleBGLight02.Stop();
        particleObj02.SetActive(false);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Acts only when clicking is enabled and a press came first.
        if (!bEnableClick || !bIsPressed) return;

        // Undoes the 0.9 scale set by OnPointerDown.
        myContainer.localScale = Vector3.one;
        myAnimator.SetBool("bOpen", true);

        // Cleared so the chest can only be opened once.
        bEnableClick = false;

        if (bIsMimic)
        {
            particleBGLight01.Stop();
            particleBGLight02.Stop();

            model_GV.getAM().playSound(mimicSound);
            this.enabled = false;
        }
        else if (resultPanelCTL != null)
        {
            if (myOpenSound != null)
            {
                resultPanelCTL.myAM.playSound(myOpenSound);
            }

            // Passes the chest's height to the controller, which handles the opening from there.
            resultPanelCTL.openChest(transform.position.y);

            // Fade drop light
            Tweener tw = GetComponent<SpriteRenderer>().DOFade(0, 1.0f);
            tw.SetDelay(2.0f);

            particleBGLight01.Stop();
            particleBGLight02.Stop();
        }
        else if (buyChestCTL != null)
        {
            // The buy controller keeps a reference to this chest so it can reach it later.
            buyChestCTL.oCurrentMultiItemChest = this;

            if (myOpenSound != null)
            {
                buyChestCTL.myAM.playSound(myOpenSound);
            }
            buyChestCTL.openChest(transform.position.y);

            // With a single item the chest image fades at once. With several items it stays.
            if (buyChestCTL.gTotalItemNumber == 1)
            {
                hideChestImage();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!bEnableClick) return;

        bIsPressed = true;

        // Shrinks the chest to 0.9 as press feedback. The release puts the scale back to 1.
        myContainer.localScale = Vector3.one * 0.9f;
    }

    public void pressSkipButton()
    {
        gotItemWaitTimeTotal = 0;
    }

    /// <summary>
    /// Spawns all the copper coins at once, each worth 1. Each gets a random force of x from -20 to
    /// 20 and y from 10 to 15, so the coins scatter sideways and upward. A number of 0 or less
    /// spawns none.
    /// </summary>
    public void shotCoin(int number)
    {
        for (int i = 0; i < number; i++)
        {
            float forceX = model_GV.rndFloat(-20.0f, 20.0f);
            float forceY = model_GV.rndFloat(10.0f, 15.0f);

            GameObject addedCoin = Instantiate(lootboxCopperCoinPrefab, container_goldCoin);
            addedCoin.transform.position = particleObj02.transform.position;
            addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = 1;
            addedCoin.gameObject.SetActive(true);
            addedCoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, forceY));

            // Plays one random sound per coin through the end panel or the buy controller. If
            // neither is set, no sound plays.
            if (endPanelCTL != null)
            {
                endPanelCTL.myCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
            }
            else if (buyChestCTL != null)
            {
                buyChestCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
            }
        }
    }

    public void shotGoldCoin(int number)
    {
        StartCoroutine(doShotGoldCoin(number));
    }

    /// <summary>
    /// Works like shotCoin, but each coin is worth obj_chest_loot.GOLD_COIN_VALUE and a new coin
    /// spawns every 0.01 s instead of all at once.
    /// </summary>
    IEnumerator doShotGoldCoin(int number)
    {
        // A single WaitForSeconds object is reused for every step.
        WaitForSeconds wait01 = new WaitForSeconds(0.01f);

        for (int i = 0; i < number; i++)
        {
            float forceX = model_GV.rndFloat(-20.0f, 20.0f);
            float forceY = model_GV.rndFloat(10.0f, 15.0f);

            GameObject addedCoin = Instantiate(lootboxGoldCoinPrefab, container_goldCoin);
            addedCoin.transform.position = particleObj02.transform.position;
            addedCoin.transform.GetComponent<obj_lootbox_coin>().myValue = obj_chest_loot.GOLD_COIN_VALUE;
            addedCoin.gameObject.SetActive(true);
            addedCoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, forceY));

            if (endPanelCTL != null)
            {
                endPanelCTL.myCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
            }
            else if (buyChestCTL != null)
            {
                buyChestCTL.myAM.playSound(gold_appear_snd[model_GV.rndAry(gold_appear_snd.Length)]);
            }

            yield return wait01;
        }
    }
}

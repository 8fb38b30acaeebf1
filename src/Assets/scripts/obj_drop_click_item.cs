/*
 * A floating pickup in the PvE game. One of the setFunction methods chooses which effects it can
 * carry, places it one unit above a transform, and pushes it. nextFunction steps through those
 * effects and swaps the icons. Update counts its lifetime while the game isn't paused, plays a
 * warning animation in the last five seconds, and destroys the pickup at 22 s. A tap applies the
 * current effect once through gameCTL, shows a localized message, and removes the pickup.
 * gameCTL.currentClickItem points at the live pickup and is cleared on expiry or on a tap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;

public class obj_drop_click_item : MonoBehaviour
{
    /// <summary>
    /// The cast to int indexes itemIcon and itemFadeIcon, so both arrays must follow this order.
    /// </summary>
    public enum clickItemType
    {
        ITEM_ADD_TIME,
        ITEM_SUB_CHI,
        ITEM_ADD_SCORE,
        ITEM_SUB_TIME,
        ITEM_ADD_CHI,
    }

    /// <summary>
    /// These values replace "&lt;value&gt;" in the messages, so the add-time message reads "10".
    /// </summary>
    public static int TIME_ADJUST_VALUE = 10;
    public static int SCORE_ADJUST_VALUE = 1000;

    public ctl_pve_game gameCTL;

    public Sprite[] itemIcon;
    public Sprite[] itemFadeIcon;
    public Image imageItemIcon;
    public DOTweenAnimation imageFadeIcon;

    public clickItemType myFunctionID;

    public GameObject text_function;
    public ParticleSystem particle_add;
    public ParticleSystem particle_sub;
    public AudioClip snd_add;
    public AudioClip snd_sub;

    List<clickItemType> functionIDList;

    float FUNCTION_SWITCH_INTERVAL = 2.0f;

    bool bStartMove = false;
    float lifeTimeCountdown = 0.0f;
    /// <summary>
    /// The pickup is destroyed at 22 s, and the warning animation starts at 17 s.
    /// </summary>
    float LEFT_TIME = 22.0f;

    int currentFunctionIdx = 0;

    int addForceValue = 10;

    bool bIsClicked = false;

    void Start()
    {

    }

    void Update()
    {
        // The countdown stops while paused and stops for good once the pickup is tapped.
        if (bStartMove && !bIsClicked && !gameCTL.bGameIsPause)
        {
            lifeTimeCountdown += Time.deltaTime;
            if (lifeTimeCountdown >= LEFT_TIME)
            {
                gameCTL.currentClickItem = null;
                DestroyObject(gameObject);
            }
            else if (lifeTimeCountdown >= (LEFT_TIME - 5))
            {
                // Called on every frame during the final five seconds.
                transform.GetComponent<DOTweenAnimation>().DOPlay();
            }
        }
    }

    public void setFunctionAll(Transform t)
    {
        functionIDList = new List<clickItemType>();
        functionIDList.Add(clickItemType.ITEM_ADD_TIME);
        functionIDList.Add(clickItemType.ITEM_SUB_CHI);
        functionIDList.Add(clickItemType.ITEM_ADD_SCORE);
        functionIDList.Add(clickItemType.ITEM_SUB_TIME);
        functionIDList.Add(clickItemType.ITEM_ADD_CHI);

        transform.position = new Vector3(t.position.x, t.position.y + 1.0f, t.position.z);

        startMove();
    }

    public void setFunctionPhase01(Transform t)
    {
        functionIDList = new List<clickItemType>();
        functionIDList.Add(clickItemType.ITEM_ADD_CHI);
        functionIDList.Add(clickItemType.ITEM_ADD_SCORE);

        transform.position = new Vector3(t.position.x, t.position.y + 1.0f, t.position.z);

        startMove();
    }

    public void setFunctionPhase02(Transform t)
    {
        functionIDList = new List<clickItemType>();
        functionIDList.Add(clickItemType.ITEM_ADD_CHI);
        functionIDList.Add(clickItemType.ITEM_ADD_SCORE);
        functionIDList.Add(clickItemType.ITEM_SUB_CHI);

        transform.position = new Vector3(t.position.x, t.position.y + 1.0f, t.position.z);

        startMove();
    }

    void startMove()
    {
        gameCTL.currentClickItem = this;

        // Picks a random starting effect. nextFunction shows that effect and moves the index on to
        // the next one.
        currentFunctionIdx = model_GV.rndInt(0, functionIDList.Count - 1);

        nextFunction();

        bStartMove = true;

        transform.gameObject.SetActive(true);

        // The push depends on the quadrant around x 0 and y 2, for example a pickup at (-3, 1)
        // gets the force (10, 10).
        if ((transform.position.x <= 0) && (transform.position.y <= 2))
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(addForceValue, addForceValue));
        }
        else if ((transform.position.x > 0) && (transform.position.y <= 2))
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-addForceValue, addForceValue));
        }
        else if ((transform.position.x <= 0) && (transform.position.y > 2))
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(addForceValue, -addForceValue));
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-addForceValue, -addForceValue));
        }
    }

    public void nextFunction()
    {
        myFunctionID = functionIDList[currentFunctionIdx];

        transform.GetComponent<Image>().sprite = itemIcon[(int)myFunctionID];
        imageFadeIcon.GetComponent<Image>().sprite = itemFadeIcon[(int)myFunctionID];

        // Wraps around the list, so with two effects the index goes 0, 1, 0.
        currentFunctionIdx++;
        if (currentFunctionIdx >= functionIDList.Count)
        {
            currentFunctionIdx = 0;
        }

        // Replays the fade animation with the new icon.
        imageFadeIcon.DORestart();
    }

    public void OnPointerDown()
    {
        // Only the first tap counts, and taps while paused are ignored.
        if (bIsClicked || gameCTL.bGameIsPause) return;

        bIsClicked = true;

        transform.GetComponent<Image>().enabled = false;
        imageFadeIcon.GetComponent<Image>().enabled = false;
        // Stops physics so the hidden pickup no longer moves.
        transform.GetComponent<Rigidbody2D>().simulated = false;

        // The add-chi message is the default, which is why the ITEM_ADD_CHI case does nothing.
        string sMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_CHI");

        switch (myFunctionID)
        {
            case clickItemType.ITEM_ADD_SCORE:
                sMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_SCORE");
                sMessage = sMessage.Replace("<value>", SCORE_ADJUST_VALUE.ToString());
                break;

            case clickItemType.ITEM_ADD_TIME:
                sMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_TIME");
                sMessage = sMessage.Replace("<value>", TIME_ADJUST_VALUE.ToString());
                break;

            case clickItemType.ITEM_SUB_TIME:
                sMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_CLICK_ITEM_SUB_TIME");
                sMessage = sMessage.Replace("<value>", TIME_ADJUST_VALUE.ToString());
                break;

            case clickItemType.ITEM_SUB_CHI:
                sMessage = I2.Loc.ScriptLocalization.Get("MESSAGE_CLICK_ITEM_SUB_CHI");
                break;

            case clickItemType.ITEM_ADD_CHI:
                break;
        }

        text_function.GetComponent<Text>().text = sMessage;
        text_function.SetActive(true);

        // The two effects that take away chi or time get the sub sound and particles. All other
        // effects get the add ones.
        if (myFunctionID == clickItemType.ITEM_SUB_CHI || myFunctionID == clickItemType.ITEM_SUB_TIME)
        {
            gameCTL.myAM.playSound(snd_sub);
            particle_sub.Emit(5);
        }
        else
        {
            gameCTL.myAM.playSound(snd_add);
            particle_add.Emit(5);
        }

        // Cleared before the effect is applied, so the controller no longer sees this pickup as
        // live.
        gameCTL.currentClickItem = null;

        gameCTL.handelClickItem(myFunctionID);

        gameCTL.setStaticItem(myFunctionID, sMessage, itemIcon[(int)myFunctionID]);

        // The pickup is hidden now but is only destroyed five seconds later.
        DestroyObject(gameObject, 5.0f);
    }
}

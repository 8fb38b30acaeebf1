/*
 * Drives a monster equip screen with three tier sheets, each holding a grid of slot buttons and
 * two equip images whose monster IDs are written with GS.saveInt and read with GS.getInt under
 * per-tier keys. Opening a sheet shows that tier's objects, raises its tab, then replays the
 * stored choices to place the indicators. currentTier and currentSet are shared state: sheet
 * methods set the tier, equip-slot presses set the set, and grid presses read both to pick the key
 * and image to update. setupInitDisplay must run first, since it refreshes every slot and opens
 * the low sheet.
 */
using UnityEngine;
using UnityEngine.UI;

public class monsterSkinCTL : MonoBehaviour {
    public Text text_mon_name;
    public Text text_mon_description;
    public Text text_mon_hp;
    public Text text_mon_score;
    /// <summary>
    /// Indexed by tier 0 to 2, matching the three sheet methods.
    /// </summary>
    public Transform[] lvSheetBtns;
    public GameObject[] tier01_objs;
    public GameObject[] tier02_objs;
    public GameObject[] tier03_objs;
    public Image img_additional_monster01_1;
    public Image img_additional_monster01_2;
    public Image img_additional_monster02_1;
    public Image img_additional_monster02_2;
    public Image img_additional_monster03_1; 
    public Image img_additional_monster03_2;
    /// <summary>
    /// Grid buttons per tier; their myID is compared with stored equip IDs to place the indicators.
    /// </summary>
    public mon_slot_btn[] tier_low_slots;
    public mon_slot_btn[] tier_med_slots;
    public mon_slot_btn[] tier_high_slots;

    //モンスターの選択インディケータ
    public Transform selectIndicator;
    //装備スロット選択インディケータ
    public Transform equipSlotIndicator;

    //モンスターの選択インディケータ音
    public AudioClip snd_equip_slot_press;

    private int currentTier;    //現在のTier
    private int currentSet = 1; //0: EquipSlot選択無、1：EquipSlot一枚目、２：EquipSlot二枚目

    public void setupInitDisplay() {
        //load stat
        foreach (mon_slot_btn btn in tier_low_slots) {
            btn.updateDisplay();
        }
        foreach (mon_slot_btn btn in tier_med_slots) {
            btn.updateDisplay();
        }
        foreach (mon_slot_btn btn in tier_high_slots) {
            btn.updateDisplay();
        }

        // The slot buttons are updated before the low sheet opens and replays clicks on them.
        btn_Sheet_Low();

    }

    //タイル１をみせる
    public void btn_Sheet_Low() {
        switchTierObjs(tier01_objs);
        btn_Sheet(0);
    }
    //タイル２をみせる
    public void btn_Sheet_Med() {
        switchTierObjs(tier02_objs);
        btn_Sheet(1);
    }
    //タイル３をみせる
    public void btn_Sheet_High() {
        switchTierObjs(tier03_objs);
        btn_Sheet(2);
    }
    //シートボタンの表示をきりかえる
    private void btn_Sheet(int n) {
        currentTier = n;
        foreach (Transform t in lvSheetBtns) {
            // Every tab drops to zero, then the chosen tab is raised 40 units to mark it.
            t.localPosition = Vector3.zero;
        }
        lvSheetBtns[n].localPosition = new Vector2(0, 40);
        //セルいたしたインディケータ設定にかえる
        setSelectIndicatorBySheetBtn(n);
    }
    //シートボタンにより、セル選択インディケータを表示する
    private void setSelectIndicatorBySheetBtn(int n) {
        //aim indicator reset
        equipSlotIndicator.GetComponent<Image>().enabled = false;
        mon_slot_btn[] btns;
        model_monster.mID eq1;
        model_monster.mID eq2;

        // Each tier reads its two stored IDs and moves the equip indicator under that tier's first
        // equip image. Any other n returns with the equip indicator left hidden.
        switch (n) {
            case 0:     //Low Lv
                btns = tier_low_slots;
                eq1 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_1);
                eq2 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_2);
                model_GV.resetParent(equipSlotIndicator, img_additional_monster01_1.transform);
                break;
            case 1:     //Med Lv
                btns = tier_med_slots;
                eq1 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_1);
                eq2 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_2);
                model_GV.resetParent(equipSlotIndicator, img_additional_monster02_1.transform);
                break;
            case 2:     //High Lv
                btns = tier_high_slots;
                eq1 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_1);
                eq2 = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_2);
                model_GV.resetParent(equipSlotIndicator, img_additional_monster03_1.transform);
                break;
            default:
                return;
        }

        // currentSet is 2 while clicking the grid button holding the second stored monster, then 1
        // for the first. setSelectedMonster reads currentSet, so each click goes to its own equip
        // image, and set 1 ends as the active one.
        currentSet = 2;
        foreach (mon_slot_btn btn in btns) {
            if (btn.myID == eq2) {
                btn.onClick();
            }
        }

        currentSet = 1;
        equipSlotIndicator.GetComponent<Image>().enabled = true;
        foreach (mon_slot_btn btn in btns) {
            if (btn.myID == eq1) {
                btn.onClick();
                // Stops at the first match. If nothing matches eq1, the equip indicator stays
                // shown and nothing is clicked.
                return;
            }
        }

        return;
    }

    //Equip Slot チェンジによりセル選択インジケータを表示する
    private void setSelectIndicatorByEquipSlot(int n) {
        // Hidden here; the caller re-enables and moves it once a set is chosen.
        equipSlotIndicator.GetComponent<Image>().enabled = false;
        mon_slot_btn[] btns;
        model_monster.mID eqMID;

        // Reads the stored ID for the given tier's active set: 1 means the first key, any other
        // value the second.
        switch (n) {
            case 0:     //Low Lv
                btns = tier_low_slots;
                if (currentSet == 1) {  //一枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_1);
                } else {               //二枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER01_2);
                }
                break;
            case 1:     //Med Lv
                btns = tier_med_slots;
                if (currentSet == 1) {  //一枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_1);
                } else {               //二枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER02_2);
                }
                break;
            case 2:     //High Lv
                btns = tier_high_slots;
                if (currentSet == 1) {  //一枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_1);
                } else {               //二枚目装備中
                    eqMID = (model_monster.mID)GS.getInt(GS.DB_INT_ADDITIONAL_MON_TIER03_2);
                }
                break;
            default:
                return;
        }

        // Every match is visited, so if several buttons share the ID the indicator ends on the
        // last.
        foreach (mon_slot_btn btn in btns) {
            if (btn.myID == eqMID) {
                selectIndicator.GetComponent<Image>().enabled = true;
                model_GV.resetParent(selectIndicator, btn.transform);
            }
        }
    }

    //TierObjを設定する
    private void switchTierObjs(GameObject[] objAry) {
        // All tiers are hidden before the chosen array is shown, so an object listed in several
        // tiers stays active if the chosen one includes it.
        foreach (GameObject go in tier01_objs) {
            go.SetActive(false);
        }
        foreach (GameObject go in tier02_objs) {
            go.SetActive(false);
        }
        foreach (GameObject go in tier03_objs) {
            go.SetActive(false);
        }

        foreach (GameObject go in objAry) {
            go.SetActive(true);
        }
    }

    //Button Command
    public void setSelectedMonster(model_monster.mID monID, Sprite monSprite, SpriteState btnSprite, Transform btnTransform, bool isSlotItem, int equipNumber) {
        // A grid press with currentSet 0 only shows the monster's info. With a set chosen, it
        // stores the ID under the key for currentTier and currentSet, copies the sprite, ID and
        // sprite state onto that equip image, and moves the select indicator to the pressed
        // button.
        if (isSlotItem) {//スロットのボタンのとき
            if (currentSet == 0) {
                setMonNameDescription(monID);
                return;
            } else {
                // Starts as the tier-one first image; when tier or set matches no branch, no key
                // is written but that image is still updated.
                Image targetEquipSlot = img_additional_monster01_1;
                if (currentTier == 0) {
                    if (currentSet == 1) {
                        targetEquipSlot = img_additional_monster01_1;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER01_1);
                    } else if (currentSet == 2) {
                        targetEquipSlot = img_additional_monster01_2;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER01_2);
                    }
                } else if (currentTier == 1) {
                    if (currentSet == 1) {
                        targetEquipSlot = img_additional_monster02_1;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER02_1);
                    } else if (currentSet == 2) {
                        targetEquipSlot = img_additional_monster02_2;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER02_2);
                    }
                } else if (currentTier == 2) {
                    if (currentSet == 1) {
                        targetEquipSlot = img_additional_monster03_1;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER03_1);
                    } else if (currentSet == 2) {
                        targetEquipSlot = img_additional_monster03_2;
                        GS.saveInt((int)monID, GS.DB_INT_ADDITIONAL_MON_TIER03_2);
                    }
                }

                targetEquipSlot.sprite = monSprite;
                //set monID
                targetEquipSlot.GetComponent<mon_slot_btn>().myID = monID;

                var tBtn=targetEquipSlot.GetComponent<Button>();
                tBtn.spriteState = btnSprite;

                selectIndicator.GetComponent<Image>().enabled = true;
                model_GV.resetParent(selectIndicator, btnTransform);
            }
        } else {//装備スロットのボタンのとき
            //play pressing sound
            model_GV.getAM().playSound(snd_equip_slot_press);
            // equipNumber picks the set: 0 hides both indicators, while 1 or 2 makes that equip
            // slot active and moves the equip indicator onto the pressed button.
            currentSet = equipNumber;
            //先にsetSelectIndicatorByEquipSlotからをしないとPositionつぐ
            setSelectIndicatorByEquipSlot(currentTier);
            //AimLocatorセル
            if (currentSet == 0) {
                selectIndicator.GetComponent<Image>().enabled = false;
                equipSlotIndicator.GetComponent<Image>().enabled = false;
            } else {//indicator 移動
                selectIndicator.GetComponent<Image>().enabled = true;
                equipSlotIndicator.GetComponent<Image>().enabled = true;
                model_GV.resetParent(equipSlotIndicator, btnTransform);
            }
        }

        setMonNameDescription(monID);
    }

    //basic infoセット
    private void setMonNameDescription(model_monster.mID monID) {
        model_monster m = model_monster.getMonsterByID(monID);
        text_mon_name.text = m.monName;
        text_mon_description.text = m.monDescription;
        // Each line is a localized label, a colon and the number, e.g. a label "HP" with hp 120
        // gives "HP:120".
        string hpHeader = I2.Loc.ScriptLocalization.Get("TEXT_FIELD_HP") + ":";
        text_mon_hp.text = hpHeader + m.hp.ToString();
        string scoreHeader = I2.Loc.ScriptLocalization.Get("TEXT_FIELD_KILL_SCORE") + ":";
        text_mon_score.text = scoreHeader + m.score.ToString();
    }


}

/*
 * Controls the character panel: the class tab row, the chosen class's icon, unlock hints, sigil
 * position choice, and an info sheet in either hundred or challenge mode. setupCharacterDisplay
 * must run first; it builds the two unlock messages, enables the tabs of the stored classes and
 * opens the saved display class. Each btn_Sheet_* method sets gCurrentClass, moves the tab,
 * restores the class's saved sigil position, redraws the saved mode's stats, and passes the class
 * on to the rune and intro panels. Sigil and mode buttons save their choice, so later tab switches
 * restore it.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using ReuseScroller;
using DG.Tweening;

public class panel_Character_CTL : MonoBehaviour
{
    public Image image_characterIcon;
    public Sprite[] charIconArray;
    public Transform[] charSheetBtns;
    public Transform modeSheetBtn_Hundred;
    public Transform modeSheetBtn_Challenge;
    public GameObject hundredInfoPanel;
    public GameObject challengeInfoPanel;
    public GameObject skillEquipBtn;

    public Transform tSigilPositionIndicator;
    public Transform[] sigilPositionBtns;

    /// <summary>
    /// Tracks the open tab; saveSigilPosition and the mode sheets act on this class.
    /// </summary>
    GS.CHAR_CLASS gCurrentClass;
    GS.GAME_MODE gCurrentMode;

    public panel_sigil_button sigilBtnPanel;
    public panel_sigil_button combatSigilBtnPanel;
    public panel_rune_list_ctl runeEquipPanel;

    // challenge
    public Text text_rank;
    public Text text_hp;
    public Text text_title;
    public Text text_class_description;
    public Text text_high_score;
    public Text text_high_kill;
    public Text text_high_combo;
    public Text text_total_kill;
    public Text text_winrate_challenge;
    public Text text_winrate_pvp;
    public Text text_exp;

    public Image expBar;

    public GameObject obj_unlock_class_hint;
    public GameObject obj_not_unlock_hint;

    /// <summary>
    /// Built once in setupCharacterDisplay and reused by btn_Sheet for the unlock hint; they stay
    /// null until then.
    /// </summary>
    string gStr_unlock_new_class;
    string gStr_unlock_new_background;

    public ctl_class_intro classIntroCTL;

    private void Start()
    {
    }

    /// <summary> native </summary>

    public void setupCharacterDisplay()
    {
        // The localized message has its <rank> placeholder replaced by the unlock threshold, so
        // the hint names the rank needed.
        gStr_unlock_new_class = ScriptLocalization.Get("MESSAGE_UNLOCK_NEW_CLASS_RANK_SUB");
        gStr_unlock_new_class = gStr_unlock_new_class.Replace("<rank>", model_GV.UNLOCK_CLASS_RANK.ToString());

        gStr_unlock_new_background = ScriptLocalization.Get("MESSAGE_UNLOCK_NEW_BACKGROUND_SUB");
        gStr_unlock_new_background = gStr_unlock_new_background.Replace("<rank>", model_GV.UNLOCK_BACKGROUND_RANK.ToString());

        int iC1 = GS.getInt(GS.DB_INT_CLASS_01);
        int iC2 = GS.getInt(GS.DB_INT_CLASS_02);
        int iC3 = GS.getInt(GS.DB_INT_CLASS_03);
        // Tabs whose class is among the three stored class values are enabled; the others show
        // their preview text.
        foreach (Transform btn in charSheetBtns)
        {
            btn_character_class_sheet c = btn.GetComponent<btn_character_class_sheet>();
            if ((int)c.myClass == iC1 || (int)c.myClass == iC2 || (int)c.myClass == iC3)
            {
                c.switchButton(true);
            }
            else
            {
                c.switchButton(false);
            }
        }

        gCurrentClass = (GS.CHAR_CLASS)GS.getInt(GS.DB_INT_CHAR_DISPLAY_CLASS);
        // A stored value of 999 opens the tab of the class in DB_INT_CLASS_01; any value matching
        // none of the three classes opens no tab and leaves the earlier display as it was.
        if (gCurrentClass == (GS.CHAR_CLASS)999)
        {
            if (iC1 == (int)GS.CHAR_CLASS.CLASS_FIGHTER)
                btn_Sheet_Fighter();
            if (iC1 == (int)GS.CHAR_CLASS.CLASS_SHAMAN)
                btn_Sheet_Shaman();
            if (iC1 == (int)GS.CHAR_CLASS.CLASS_WIZARD)
                btn_Sheet_Wizard();
        }
        else if (gCurrentClass == GS.CHAR_CLASS.CLASS_FIGHTER)
            btn_Sheet_Fighter();
        else if (gCurrentClass == GS.CHAR_CLASS.CLASS_SHAMAN)
            btn_Sheet_Shaman();
        else if (gCurrentClass == GS.CHAR_CLASS.CLASS_WIZARD)
            btn_Sheet_Wizard();
    }

    /// <summary> UI </summary> 

    public void btn_Not_Enable()
    {
        // Restarts the hint's tween, so each click on a locked tab replays its animation.
        obj_unlock_class_hint.GetComponent<DOTweenAnimation>().DORestart();
    }

    public void btn_Sheet_Fighter()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_FIGHTER;
        // The saved sigil position is applied after btn_Sheet has switched the sigil panel to this
        // class.
        GS.SIGIL_POSITION saveS = (GS.SIGIL_POSITION)GS.getInt(GS.DB_INT_SIGIL_POSITION_FIGHTER);
        btn_Sheet(0);
        setSelectedSigilBtn(saveS);

        // The display mode has one key for all classes, so switching tabs keeps the mode last
        // chosen with sheet_Challenge or sheet_Hundred.
        gCurrentMode = (GS.GAME_MODE)GS.getInt(GS.DB_INT_CHAR_DISPLAY_MODE);
        setupDisplayInfo(gCurrentMode, GS.CHAR_CLASS.CLASS_FIGHTER);

        // The other panels follow the tab, so the runes and the class intro match the open class.
        runeEquipPanel.setClassFighter();
        classIntroCTL.selectFighter();
    }

    public void btn_Sheet_Shaman()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_SHAMAN;
        GS.SIGIL_POSITION saveS = (GS.SIGIL_POSITION)GS.getInt(GS.DB_INT_SIGIL_POSITION_SHAMAN);
        btn_Sheet(1);
        setSelectedSigilBtn(saveS);

        gCurrentMode = (GS.GAME_MODE)GS.getInt(GS.DB_INT_CHAR_DISPLAY_MODE);
        setupDisplayInfo(gCurrentMode, GS.CHAR_CLASS.CLASS_SHAMAN);

        runeEquipPanel.setClassShaman();
        classIntroCTL.selectShaman();
    }


    public void btn_Sheet_Wizard()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_WIZARD;
        GS.SIGIL_POSITION saveS = (GS.SIGIL_POSITION)GS.getInt(GS.DB_INT_SIGIL_POSITION_WIZARD);
        btn_Sheet(2);
        setSelectedSigilBtn(saveS);

        gCurrentMode = (GS.GAME_MODE)GS.getInt(GS.DB_INT_CHAR_DISPLAY_MODE);
        setupDisplayInfo(gCurrentMode, GS.CHAR_CLASS.CLASS_WIZARD);

        runeEquipPanel.setClassWizard();
        classIntroCTL.selectWizard();
    }

    /// <summary>
    /// n is used both as a tab and icon index and as a class value, cast to CHAR_CLASS and compared
    /// with the stored class ints, so the tab order must match the CHAR_CLASS values.
    /// </summary>
    private void btn_Sheet(int n)
    {
        foreach (Transform c in charSheetBtns)
        {
            c.localPosition = Vector3.zero;
        }
        charSheetBtns[n].localPosition = new Vector2(0, 40);

        sigilBtnPanel.switchToClass(n);

        image_characterIcon.sprite = charIconArray[n];

        
        //check need unlock
        int iC1 = GS.getInt(GS.DB_INT_CLASS_01);
        int iC2 = GS.getInt(GS.DB_INT_CLASS_02);
        int iC3 = GS.getInt(GS.DB_INT_CLASS_03);

        // The rank is always taken from hundred mode, whatever mode sheet is open.
        int rank = model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, (GS.CHAR_CLASS)n);

        // Both hints start hidden, and at most one branch below shows one of them.
        obj_unlock_class_hint.SetActive(false);
        obj_not_unlock_hint.SetActive(false);

        // For the first two stored classes, a rank below UNLOCK_CLASS_RANK shows the new-class
        // message, and a rank between that and UNLOCK_BACKGROUND_RANK shows the background
        // message. At or above the background rank, no hint shows.
        if ((n == iC1 || n == iC2) &&
            rank < model_GV.UNLOCK_BACKGROUND_RANK)
        {
            if (rank < model_GV.UNLOCK_CLASS_RANK)
            {
                obj_unlock_class_hint.GetComponent<Text>().text = gStr_unlock_new_class;
            }
            else
            {
                obj_unlock_class_hint.GetComponent<Text>().text = gStr_unlock_new_background;
            }
            obj_unlock_class_hint.SetActive(true);
        }
        else if (n == iC3 && rank < model_GV.UNLOCK_BACKGROUND_RANK)
        {
            // The third stored class only ever gets the background message, and only below
            // UNLOCK_BACKGROUND_RANK.
            obj_unlock_class_hint.GetComponent<Text>().text = gStr_unlock_new_background;
            obj_unlock_class_hint.SetActive(true);
        }
        else if(n!=iC1 && n != iC2 && n!=iC3)
        {
            // A class matching none of the three stored values shows the not-unlocked hint
            // instead.
            obj_not_unlock_hint.SetActive(true);
        }
        else
        {
            obj_unlock_class_hint.SetActive(false);
        }
    }

    ///---- Sigil ----///

    private void saveSigilPosition(GS.SIGIL_POSITION p)
    {
        // Each class has its own save key; any other gCurrentClass value saves nothing.
        switch (gCurrentClass)
        {
            case GS.CHAR_CLASS.CLASS_FIGHTER:
                GS.saveInt((int)p, GS.DB_INT_SIGIL_POSITION_FIGHTER);
                break;
            case GS.CHAR_CLASS.CLASS_SHAMAN:
                GS.saveInt((int)p, GS.DB_INT_SIGIL_POSITION_SHAMAN);
                break;
            case GS.CHAR_CLASS.CLASS_WIZARD:
                GS.saveInt((int)p, GS.DB_INT_SIGIL_POSITION_WIZARD);
                break;
        }
    }

    public void btn_SigilLocation_L()
    {
        setAndSaveSigilPosition(GS.SIGIL_POSITION.SIGIL_POSITION_LEFT);
    }

    public void btn_SigilLocation_M()
    {
        setAndSaveSigilPosition(GS.SIGIL_POSITION.SIGIL_POSITION_MIDDLE);
    }

    public void btn_SigilLocation_R()
    {
        setAndSaveSigilPosition(GS.SIGIL_POSITION.SIGIL_POSITION_RIGHT);
    }

    public void btn_SigilLocation_Custom()
    {
        setAndSaveSigilPosition(GS.SIGIL_POSITION.SIGIL_POSITION_CUSTOM);
    }

    /// <summary>
    /// Shows the new selection, saves it for gCurrentClass, then redraws the combat sigil panel if
    /// one is assigned; that panel is drawn for model_GV.G_TrainGroundClass, not for gCurrentClass.
    /// </summary>
    private void setAndSaveSigilPosition(GS.SIGIL_POSITION p)
    {
        setSelectedSigilBtn(p);
        saveSigilPosition(p);

        if (combatSigilBtnPanel != null)
        {
            combatSigilBtnPanel.setupDisplay((int)model_GV.G_TrainGroundClass, true);

        }
    }
    
    private void setSelectedSigilBtn(GS.SIGIL_POSITION p)
    {
        // The marker is moved under the chosen button and zeroed locally so it sits on that
        // button; sigilPositionBtns must be ordered by SIGIL_POSITION values.
        tSigilPositionIndicator.parent = sigilPositionBtns[(int)p];
        tSigilPositionIndicator.localPosition = Vector3.zero;

        sigilBtnPanel.btn_SigilLocation(p, false);    
    }

    private void setupDisplayInfo(GS.GAME_MODE mode, GS.CHAR_CLASS c)
    {
        // Modes other than hundred and challenge leave the info sheet unchanged.
        if (mode == GS.GAME_MODE.MODE_HUNDRED)
        {
            setupDisplay_Hundred(c);
        }
        else if(mode == GS.GAME_MODE.MODE_CHALLENGE)
        {
            setupDisplay_Challenge(c);
        }
    }
    /// <summary> mode </summary>
    public void sheet_Challenge()
    {
        // The mode is saved before drawing, so later tab switches reopen this sheet.
        GS.saveInt((int)GS.GAME_MODE.MODE_CHALLENGE, GS.DB_INT_CHAR_DISPLAY_MODE); // 1 is challenge;
        setupDisplay_Challenge(gCurrentClass);
    }

    public void sheet_Hundred()
    {
        GS.saveInt((int)GS.GAME_MODE.MODE_HUNDRED, GS.DB_INT_CHAR_DISPLAY_MODE); //0 is hundred;
        setupDisplay_Hundred(gCurrentClass);
    }

    private void setupDisplay_Hundred(GS.CHAR_CLASS c)
    {
        // The inactive mode tab is raised 40 units, the reverse of the class tabs, where the
        // chosen one is raised.
        modeSheetBtn_Challenge.localPosition = new Vector2(0, 40);
        modeSheetBtn_Hundred.localPosition = Vector3.zero;

        hundredInfoPanel.SetActive(true);
        challengeInfoPanel.SetActive(false);

        // The skill equip button is offered only on the challenge sheet.
        skillEquipBtn.SetActive(false);
        

        switch (c)
        {
            case GS.CHAR_CLASS.CLASS_FIGHTER:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_FIGHT");
                break;
            case GS.CHAR_CLASS.CLASS_SHAMAN:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_SHAMAN");
                break;
            case GS.CHAR_CLASS.CLASS_WIZARD:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_WIZARD");
                break;
        }


        // Both sheets share text_title, text_rank and text_class_description, so each setup
        // rewrites them.
        text_title.text = model_GV.getPlayerTitle(c);

        int rank = model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, c);
        int maxScore = GS.getInt(GS.getHighScoreString(c));
        int maxCombo = GS.getInt(GS.getHighComboString(c));
        int maxKill = GS.getInt(GS.getHighKillString(c));
        int totalKill = GS.getInt(GS.getTotalKillString(c));

        string firstPaddingWithSize = ":";

        // The rank row gets no ':' separator and a size of 140, while the other rows use ':' and
        // 110.
        text_rank.text = ScriptLocalization.Get("TEXT_FIELD_RANK") + model_GV.appendSizeString(" " + rank.ToString(), 140);
        text_high_score.text = ScriptLocalization.Get("TEXT_FIELD_HIGH_SCORE") + firstPaddingWithSize + model_GV.appendSizeString(" " + maxScore.ToString(), 110);
        text_high_kill.text = ScriptLocalization.Get("TEXT_FIELD_HIGH_KILL") + firstPaddingWithSize + model_GV.appendSizeString(" " + maxKill.ToString(), 110);
        text_high_combo.text = ScriptLocalization.Get("TEXT_FIELD_HIGH_COMBO") + firstPaddingWithSize + model_GV.appendSizeString(" " + maxCombo.ToString(), 110);
        text_total_kill.text = ScriptLocalization.Get("TEXT_FIELD_TOTAL_KILL") + firstPaddingWithSize + model_GV.appendSizeString(" " + totalKill.ToString(), 110);

        // The next threshold is looked up from the current hundred-mode level; e.g. 30 exp of a
        // 120 threshold prints 30/120 and fills the bar to 0.25.
        int nextLvUpExp = model_GV.getLevelUpExp(GS.GAME_MODE.MODE_HUNDRED, model_GV.getPlayerLv(GS.GAME_MODE.MODE_HUNDRED, c), c);
        text_exp.text = model_GV.getPlayerExp(GS.GAME_MODE.MODE_HUNDRED, c) + "/" + nextLvUpExp;
        // The division is done in floats, so a zero threshold gives an infinite or NaN fill
        // instead of an exception.
        expBar.fillAmount = ((float)model_GV.getPlayerExp(GS.GAME_MODE.MODE_HUNDRED, c)) / ((float)nextLvUpExp);
    }

    private void setupDisplay_Challenge(GS.CHAR_CLASS c)
    {
        modeSheetBtn_Hundred.localPosition = new Vector2(0, 40);
        modeSheetBtn_Challenge.localPosition = Vector3.zero;

        hundredInfoPanel.SetActive(false);
        challengeInfoPanel.SetActive(true);

        skillEquipBtn.SetActive(true);

        switch (c)
        {
            case GS.CHAR_CLASS.CLASS_FIGHTER:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_FIGHT");
                break;
            case GS.CHAR_CLASS.CLASS_SHAMAN:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_SHAMAN");
                break;
            case GS.CHAR_CLASS.CLASS_WIZARD:
                text_class_description.text = ScriptLocalization.Get("TEXT_FIELD_DES_WIZARD");
                break;
        }


        text_title.text = model_GV.getPlayerTitle(c);

        // HP is truncated to an int for display.
        int hp = (int)model_GV.getPlayerHP(c);
        int rank = model_GV.getPlayerLv(GS.GAME_MODE.MODE_CHALLENGE, c);
        // Win rates are stored as ints and printed with a % sign, e.g. 65 becomes 65%.
        int challengeWinRate = GS.getInt(GS.getChallengeWinRate(c));
        int pvpWinRate = GS.getInt(GS.getPvPWinRate(c));

        string firstPaddingWithSize = ":";

        text_rank.text = ScriptLocalization.Get("TEXT_FIELD_RANK") + model_GV.appendSizeString(" " + rank.ToString(), 140);
        text_hp.text = ScriptLocalization.Get("TEXT_FIELD_HP") + firstPaddingWithSize + model_GV.appendSizeString(" " + hp.ToString(), 110);
        text_winrate_challenge.text = ScriptLocalization.Get("TEXT_FIELD_WINRATE_CHALLENGE") + firstPaddingWithSize + model_GV.appendSizeString(" " + challengeWinRate.ToString() + "%", 110);
        text_winrate_pvp.text = ScriptLocalization.Get("TEXT_FIELD_WINRATE_PVP") + firstPaddingWithSize + model_GV.appendSizeString(" " + pvpWinRate.ToString()+ "%", 110);
    }
}

/*
 * Controls the badge panel, where the player chooses, per character class, a prefix from the ADJ
 * list and a suffix from the title list. setupDisplay loads sprites, fills both scroll controllers
 * and enables only the tabs of classes stored in DB_INT_CLASS_01..03. Picking a tab loads that
 * class's saved numbers into gPrefixNumber and gSuffixNumber, which the cells compare against to
 * draw their markers. Picking a badge saves its number back for gCurrentClass. oSelectAdjIndicator
 * and oSelectTitleIndicator hold the one lit marker of each list.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using ReuseScroller;
using DG.Tweening;

public class panel_Badget_CTL : MonoBehaviour
{
    public Transform[] charSheetBtns;
    public Transform prefixSelectIndicator;
    public Transform suffixSelectIndicator;
    public Text text_prefix;
    public Text text_suffix;

    public GS.CHAR_CLASS gCurrentClass;
    public Sprite[] spriteArray_adj;
    public Sprite[] spriteArray_title;
    public static int MAX_BADGET_ADJ_NUMBER = 99;
    public static int MAX_BADGET_TITLE_NUMBER = 99;
    public GameObject adjBadgetListView;
    public GameObject titleBadgetListView;

    public int gPrefixNumber = 0;
    public int gSuffixNumber = 0;

    public Image oSelectAdjIndicator = null;
    public Image oSelectTitleIndicator = null;

    public badgetADJScrollController adjScrollCTL;
    public badgetTitleScrollController titleScrollCTL;

    /* UI Methods */

    public void setupDisplay()
    {
        // Sprites are loaded from Resources only when none were assigned in the inspector.
        if (spriteArray_adj.Length == 0)
            spriteArray_adj = Resources.LoadAll<Sprite>("Badget/atlas_badget_adj");

        if (spriteArray_title.Length == 0)
            spriteArray_title = Resources.LoadAll<Sprite>("Badget/atlas_badget_title");

        adjBadgetListView.SetActive(true);
        titleBadgetListView.SetActive(true);

        adjScrollCTL.setupCellData();
        titleScrollCTL.setupCellData();

        int iC1 = GS.getInt(GS.DB_INT_CLASS_01);
        int iC2 = GS.getInt(GS.DB_INT_CLASS_02);
        int iC3 = GS.getInt(GS.DB_INT_CLASS_03);

        foreach (Transform btn in charSheetBtns)
        {
            btn_badget_sheet c = btn.GetComponent<btn_badget_sheet>();
            if ((int)c.myClass == iC1 || (int)c.myClass == iC2 || (int)c.myClass == iC3)
            {
                c.switchButton(true);
            }
            else
            {
                c.switchButton(false);
            }
        }
    }

    public void setPrefix(Image selectBtnIndicator,int number,string s)
    {
        // Only one marker per list stays lit: the previous one, which may still be null before any
        // cell matched, is turned off before the new one is stored and shown.
        if(oSelectAdjIndicator!=null)
        oSelectAdjIndicator.enabled = false;
        oSelectAdjIndicator = selectBtnIndicator;
        oSelectAdjIndicator.enabled = true;

        text_prefix.text = s;
        // The choice is saved under gCurrentClass, so a tab must already be selected for it to
        // land on the intended class.
        GS.saveClassInt(gCurrentClass, number, GS.DB_INT_TITLE_PREFIX);
        gPrefixNumber = number;
    }

    public void setSuffix(Image selectBtnIndicator, int number, string s)
    {
        if (oSelectTitleIndicator != null)
            oSelectTitleIndicator.enabled = false;
        oSelectTitleIndicator = selectBtnIndicator;
        oSelectTitleIndicator.enabled = true;

        text_suffix.text = s;
        GS.saveClassInt(gCurrentClass, number, GS.DB_INT_TITLE_SUFFIX);
        gSuffixNumber = number;
    }

    public void btn_Sheet_FirstClass()
    {
        // The stored class value is used directly as the tab index, so charSheetBtns must be
        // ordered by the CHAR_CLASS values.
        gCurrentClass =  (GS.CHAR_CLASS)GS.getInt(GS.DB_INT_CLASS_01);
        btn_Sheet((int)gCurrentClass);
    }

    public void btn_Sheet_Fighter()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_FIGHTER;
        btn_Sheet(0);
    }

    public void btn_Sheet_Shaman()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_SHAMAN;
        btn_Sheet(1);
    }


    public void btn_Sheet_Wizard()
    {
        gCurrentClass = GS.CHAR_CLASS.CLASS_WIZARD;
        btn_Sheet(2);
    }

    private void btn_Sheet(int n)
    {
        foreach (Transform c in charSheetBtns)
        {
            c.localPosition = Vector3.zero;
        }
        // The chosen tab is raised 40 units, while every other tab is reset to its local origin.
        charSheetBtns[n].localPosition = new Vector2(0, 40);

        gPrefixNumber = GS.getClassInt(gCurrentClass, GS.DB_INT_TITLE_PREFIX);
        gSuffixNumber = GS.getClassInt(gCurrentClass, GS.DB_INT_TITLE_SUFFIX);

        // Cells redraw their markers only after the new numbers are loaded, because they compare
        // against gPrefixNumber and gSuffixNumber.
        adjScrollCTL.refreshDisplay();
        titleScrollCTL.refreshDisplay();

        // Labels come from localization keys padded to three digits, e.g. suffix 12 gives
        // TITLE_012.
        string adjTxt = ScriptLocalization.Get("ADJ_" + gPrefixNumber.ToString("D3"));
        string titleTxt = ScriptLocalization.Get("TITLE_" + gSuffixNumber.ToString("D3"));

        text_prefix.text = adjTxt;
        text_suffix.text = titleTxt;
    }
}

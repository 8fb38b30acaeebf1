/*
 * Class tab button on the character panel that forwards clicks to the matching btn_Sheet_* method
 * of panel_Character_CTL, or to btn_Not_Enable when not enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using ReuseScroller;
using DG.Tweening;

public class btn_character_class_sheet : MonoBehaviour
{
    public GS.CHAR_CLASS myClass;
    public Text myText;
    public Text myPreviewText;
    bool bIamEnable = false;
    public panel_Character_CTL charCTL;

    /// <summary>
    /// The sw argument only decides whether the preview text is hidden; panel_Character_CTL passes
    /// true for classes whose value is among the three stored class values.
    /// </summary>
    public void switchButton(bool sw)
    {
        bIamEnable = true;

        if (sw)
        {
            myPreviewText.enabled = false;
        }
        else
        {
            myPreviewText.enabled = true;
        }
    }

    public void onClick()
    {
        if (bIamEnable)
        {
            // A class outside these three cases does nothing.
            switch (myClass)
            {
                case GS.CHAR_CLASS.CLASS_FIGHTER:
                    charCTL.btn_Sheet_Fighter();
                    break;
                case GS.CHAR_CLASS.CLASS_SHAMAN:
                    charCTL.btn_Sheet_Shaman();
                    break;
                case GS.CHAR_CLASS.CLASS_WIZARD:
                    charCTL.btn_Sheet_Wizard();
                    break;
            }
        }
        else
        {
            charCTL.btn_Not_Enable();
        }
    }

}

/*
 * Opens the item guide for item buttons; otherwise it shows localized detail text keyed by a
 * two-digit number, e.g. 3 gives "GUIDE_IMG_03" and "GUIDE_IMG_DES_03".
 */
using UnityEngine;
using I2.Loc;

public class ui_game_guide_button : MonoBehaviour {

    public ui_game_guide  guideCTL;
    public int myGuideNumber;
    public bool bIamItem;

    public void onClick()
    {
        if( bIamItem )
        {
            guideCTL.displayItemGuide();
        }
        else
        {
            guideCTL.setupdetailDisplay(ScriptLocalization.Get("GUIDE_IMG_" + myGuideNumber.ToString("D2")), ScriptLocalization.Get("GUIDE_IMG_DES_" + myGuideNumber.ToString("D2")));
        }
       
    }

}

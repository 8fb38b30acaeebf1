/*
 * Class tab button on the badge panel; switchButton enables or disables it and shows its label
 * white or grey to match.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class btn_badget_sheet : MonoBehaviour {
    public GS.CHAR_CLASS myClass;
    public Text myText;
    bool bIamEnable = false;

    public void switchButton(bool sw)
    {
        GetComponent<Button>().interactable = sw;

        if (sw)
        {
            myText.color = Color.white;
        }
        else
        {
            myText.color = Color.gray;
        }
    }

}

/*
 * In Awake, replaces a font whose first font name contains "Jyuu" with model_GV.getLocalizeFont().
 * Text not using best fit is then set to overflow vertically. Text with no font is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ui_localize_font_type : MonoBehaviour {
    // Use this for initialization
    void Awake() {
        setupLocalizeFontType();
    }

    // Use this for initialization 
    void Start() {

    }

    public void setupLocalizeFontType() {
        Font font = transform.GetComponent<Text>().font;
        if (font == null) {//whem 音楽モード
            return;
        }
        //吉里吉里外には
        if (font.fontNames[0].Contains("Jyuu")) {
            transform.GetComponent<Text>().font = model_GV.getLocalizeFont();
        }

        if (!transform.GetComponent<Text>().resizeTextForBestFit) {
            transform.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
        }
    }
}

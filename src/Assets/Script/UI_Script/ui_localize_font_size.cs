/*
 * Sets the Text font size in Awake from the current I2 language. Either Chinese variant gets
 * size_Chinese, and Russian gets size_Russian only when that is nonzero. Everything else,
 * including Russian with size 0, gets size_English.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ui_localize_font_size : MonoBehaviour {
    public int size_Chinese;
    public int size_Russian;
    public int size_English;

    private void Awake() {
        setupLocalizeFontSize();
    }

    // Use this for initialization
    void Start() {

    }

    public void setupLocalizeFontSize() {
        if (I2.Loc.LocalizationManager.CurrentLanguage == "Chinese (Traditional)" ||
            I2.Loc.LocalizationManager.CurrentLanguage == "Chinese (Simplified)") {
            transform.GetComponent<Text>().fontSize = size_Chinese;
        } else if (I2.Loc.LocalizationManager.CurrentLanguage == "Russian" && size_Russian != 0) {
            transform.GetComponent<Text>().fontSize = size_Russian;
        } else {
            transform.GetComponent<Text>().fontSize = size_English;
        }
    }
}

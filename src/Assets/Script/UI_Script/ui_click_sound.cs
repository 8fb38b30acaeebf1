/*
 * On click, plays mySnd through model_GV.getAM().playSound. It does nothing if the object has a
 * non-interactable Button, or if either the sound or getAM's result is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ui_click_sound : MonoBehaviour, IPointerClickHandler {

    public AudioClip mySnd;

    public void OnPointerClick(PointerEventData eventData) {
        if (GetComponent<Button>() != null && !GetComponent<Button>().interactable) {
            return;
        }
        AM am = model_GV.getAM();
        if (am != null && mySnd!=null) {
            am.playSound(mySnd);
        }
    }
	
}

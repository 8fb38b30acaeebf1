/*
 * Press feedback for a small button. Pointer down swaps in the clicked sprite, turns the text's
 * plain shadow white and hides its Outline; pointer up restores the normal sprite, a black shadow
 * and the Outline. Both do nothing while the Button is non-interactable. interactableSwitch sets
 * interactability and tints the icon white or gray to match.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

//含めてButton
[RequireComponent(typeof(Button))]
public class ui_btn_small : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public Image myChildIcon;
    public Shadow textShadow;
    public Sprite normalSprite;
    public Sprite clickedSprite;
	
    public void interactableSwitch(bool sw) {
        GetComponent<Button>().interactable = sw;
        if (sw) {
            myChildIcon.color = Color.white;
        } else {
            myChildIcon.color = Color.gray;
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (!GetComponent<Button>().interactable) {
            return;
        }
        myChildIcon.sprite = normalSprite;

        //get the shadow component except outline component(Shadow and Outline are the subclass of Shadow)
        ReturnTrueShadow(textShadow.transform).effectColor = Color.black;
        textShadow.GetComponent<Outline>().enabled = true;
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (!GetComponent<Button>().interactable) {
            return;
        }
        myChildIcon.sprite = clickedSprite;

        ReturnTrueShadow(textShadow.transform).effectColor = Color.white;
        textShadow.GetComponent<Outline>().enabled = false;
    }

    /// <summary>
    /// Outline derives from Shadow, so GetComponents&lt;Shadow&gt; returns it too. The loop skips
    /// it by instance ID and returns the last other Shadow, or null if there is none.
    /// </summary>
    private Shadow ReturnTrueShadow(Transform text) {
        Outline outLine = text.GetComponent<Outline>();
        Shadow[] shadows = text.GetComponents<Shadow>();
        Shadow shadow = null;
        for (int i = 0; i < shadows.Length; i++) {
            if (outLine != null && shadows[i].GetInstanceID() == outLine.GetInstanceID())
                continue;
            shadow = shadows[i];
        }
        return shadow;
    }
}

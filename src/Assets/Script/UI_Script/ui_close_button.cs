/*
 * Adds this object's Button to the ctl_close_button stack via registerMe, and removes it when
 * clicked, so Escape no longer targets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ui_close_button : MonoBehaviour,IPointerClickHandler {
    public ctl_close_button uiCTL;

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData) {
        uiCTL.removeButton(transform.GetComponent<Button>());
    }

    //called from panel_open_fade
    public void registerMe() {
        uiCTL.addButton(transform.GetComponent<Button>());
    }
}

/*
 * Fades a panel in and out through a CanvasGroup, adding one if missing. enabelPanel activates the
 * panel, fades alpha from 0 to 1 over 0.25 s and registers its close button. disablePanel fades to
 * 0 and deactivates the object when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ui_panel_fade : MonoBehaviour {
    private CanvasGroup cg;

    //used to add myself into CloseButton controller.
    public ui_close_button myCloseBtn;

    //used for charactor select panel
    public void enabelPanel() {
        cg = transform.GetComponent<CanvasGroup>();
        if (cg == null) {
            cg = transform.gameObject.AddComponent<CanvasGroup>();
        }
        gameObject.SetActive(true);
        // Alpha is reset to 0 so each opening starts fully transparent.
        cg.alpha = 0;
        cg.DOFade(1f, 0.25f);
        if (myCloseBtn != null)
            myCloseBtn.registerMe();
    }

    public void disablePanel() {
        cg = transform.GetComponent<CanvasGroup>();
        if (cg == null) {
            cg = transform.gameObject.AddComponent<CanvasGroup>();
        }
        gameObject.SetActive(true);
        cg.DOFade(0f, 0.25f).onComplete = disablePanelDone;
    }

    //(hiding my self!!)
    private void disablePanelDone() {
        gameObject.SetActive(false);
    }

	
}

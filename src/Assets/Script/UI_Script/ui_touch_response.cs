/*
 * Each click spins the object one full turn about Z over one second, added to its current rotation
 * because of SetRelative.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ui_touch_response : MonoBehaviour, IPointerClickHandler {
    private Vector3 rotateVect = new Vector3(0, 0, 360);

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData) {//ターゲットレイヤのコライダをクリックしたとき
        transform.DORotate(rotateVect, 1f, RotateMode.FastBeyond360).SetRelative(true);
    }
}

/*
 * Passes a press on this touch area on to the linked drop item's OnPointerDown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class obj_click_item_toucharea : MonoBehaviour, IEventSystemHandler, IPointerDownHandler
{
    public obj_drop_click_item myCTL;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        myCTL.OnPointerDown();
    }
}

/*
 * Animates an Image fill toward a target. setValue starts from the current fill and resets the
 * timer; Update then lerps, so going from 1 to 0.5 reaches 0.75 after 0.125 seconds and holds 0.5
 * from 0.25 seconds on.
 */
using UnityEngine;

public class obj_fillBar : MonoBehaviour
{
    public UnityEngine.UI.Image image_myFillSprite;
    private float fCurrentChangeTime;
    public float fValueChangeTime = 0.25f;
    private float fCurrentValue;
    private float fTargetValue;

    private void Update()
    {
        fCurrentChangeTime += Time.deltaTime;
        float fValue = Mathf.Lerp( fCurrentValue, fTargetValue, fCurrentChangeTime / fValueChangeTime );
        image_myFillSprite.fillAmount = fValue;
    }

    public void setValue(float tvalue)
    {
        fCurrentValue = image_myFillSprite.fillAmount;
        fTargetValue = tvalue;
        fCurrentChangeTime = 0;
    }

    public float getValue()
    {
        return image_myFillSprite.fillAmount;
    }
}

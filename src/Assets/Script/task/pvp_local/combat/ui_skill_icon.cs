/*
 * Shows a sub-skill rune with a cooldown. setSkillImage puts the enabled sprite on the fill image
 * and the disabled sprite on this object's own Image. triggerSkill hides the fill, then fades it
 * back in while sliding the icon from tOriginalPos to the x position of tTargetPos over the
 * skill's Cooldown seconds, and marks it ready when the fade finishes. setReady ends all of this
 * at once.
 */
using UnityEngine;
using DG.Tweening;

public class ui_skill_icon : MonoBehaviour
{
	public Transform			tOriginalPos;
	public Transform			tTargetPos;
    public UnityEngine.UI.Image image_FillIcon;
    private model_skill			mySkill;
    public bool bIamReady = true;

    private float fCurrentCooldownTime;
    private Tweener dtMoveTween = null;
    private Tweener dtFadeTween = null;

    public void setSkillImage(model_skill sk)
    {
        mySkill = sk;
        Sprite s = model_GV.loadRuneSprite( mySkill.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Enable );
		image_FillIcon.sprite = s;

        s = model_GV.loadRuneSprite( mySkill.rune.ID, model_GV.RUNE_IMAGE_TYPE.ri_Disable );
        transform.GetComponent<UnityEngine.UI.Image>().sprite = s;
    }

    public void triggerSkill()
    {
        enterCooldown();
    }

    public void setReady()
    {
        bIamReady = true;

        // Kills any running tweens first so that an old move or fade cannot keep running, or later
        // finish, against the new state.
        if(dtMoveTween != null)
            dtMoveTween.Kill();
        if(dtFadeTween != null)
            dtFadeTween.Kill();
        

        model_GV.setImageAlpha( image_FillIcon, 1f );
        transform.position = tTargetPos.position;
    }
    private void enterCooldown()
    {
        bIamReady = false;
        
        if(dtMoveTween != null)
            dtMoveTween.Kill();
        if(dtFadeTween != null)
            dtFadeTween.Kill();

        model_GV.setImageAlpha( image_FillIcon, 0f );

        // Cooldown is in seconds; bIamReady becomes true again only when this fade completes,
        // because killing a tween does not run its onComplete.
        dtFadeTween = image_FillIcon.DOFade( 1f, mySkill.Cooldown );
        dtFadeTween.onComplete = cooldownFinish;

        transform.position = tOriginalPos.position;
        dtMoveTween = transform.DOMoveX( tTargetPos.position.x, mySkill.Cooldown );
    }

    private void cooldownFinish()
    {
        bIamReady = true;
    }
}

/*
 * Plays a pooled hit-text animation: scale up, hold, then fade and slide left together. When the
 * fade completes, the object is marked ready and reparented into the game's pool container.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class ui_hit_text : MonoBehaviour {

    public ctl_pve_game gameCTL;
    public bool isReady;
    public bool isInUse;

    public void returnToPool()
    {
        isReady = true;
        transform.SetParent(gameCTL.getObjectPoolContainer());
    }

    public void resetUse()
    {
        isReady = false;

        transform.GetComponent<TextMeshProUGUI>().alpha = 1.0f;

        Sequence seq = DOTween.Sequence();

        seq.Append( transform.DOScale(1.0f, 0.3f) );
        seq.AppendInterval(0.4f);

        Tween t = transform.GetComponent<TextMeshProUGUI>().DOFade(0.0f, 0.25f);
        t.onComplete = returnToPool;

        seq.Append(t);
        
        // This starts at 0.7 seconds, the same moment as the fade, so the slide and the fade run
        // in parallel.
        seq.Insert(0.7f, transform.DOLocalMoveX(-600, 0.25f));
    }
}

/*
 * Animates one coloured sigil symbol in a queue that scrolls left. A symbol with myMoveStep above
 * zero waits in a queue slot at half scale and slides 240 units left on each moveLeft call. Those
 * slides play one at a time, chained through moveCnt and moveDoneCB. A symbol with no steps left
 * instead fades out while growing, is marked not in use and is returned to the caller. isReady
 * turns true when the fade finishes, and resetUse puts the symbol back at originalPoint with four
 * steps.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class ui_sigil_symbol : MonoBehaviour {

    public GameObject gameCTLObj;
    private ISigilSymbolHandle gameCTL;
    public interface ISigilSymbolHandle {
        void addTailSparkAtSigil(Transform t);
    }

    public int myMoveStep;   // steps left to move; > 0 means q-pos symbol

    public Sprite[] spriteArray;
    public int myColor;  // 1,2,3

    public bool isReady;
    public bool isInUse;

    private float fMOVE_DURATION = 0.1f;
    private float fFADEOUT_DURATION = 0.25f;
    private DG.Tweening.Sequence mySequence;
    /// <summary>
    /// Counts moveLeft calls whose slide has not yet played. Only the first of them starts a tween,
    /// and the rest are started from moveDoneCB.
    /// </summary>
    private int moveCnt;

    public Transform originalPoint;

    private void Start() {
        if (gameCTLObj !=null)
        {
            gameCTL = gameCTLObj.GetComponent<ui_sigil_symbol.ISigilSymbolHandle>();
        }

        mySequence = DOTween.Sequence();

        if (myMoveStep>0) {
            transform.localScale = Vector3.one*0.5f;   // if is q-pos symbol, init with smaller scale
        }
    }

    public void setSigilColor(int color){
        myColor = color;
        // Colours 1 to 3 map to spriteArray indices 0 to 2.
        transform.GetComponent<Image>().sprite = spriteArray[myColor-1];
    }

    public ui_sigil_symbol moveLeft() {
        ui_sigil_symbol ssym = null;
        if(myMoveStep>0) {
            // Example: two quick calls. The first sees moveCnt 0 and adds a slide (moveCnt 1), and
            // the second adds none (moveCnt 2). When the first slide finishes, moveDoneCB drops
            // moveCnt to 1 and adds the second slide, and its finish drops moveCnt to 0.
            if (moveCnt==0){
                addMoveSequence();
            }
        }else{
            fadeOut();
            isInUse = false;
            // Returns itself only when it leaves the queue and null otherwise, so the caller knows
            // which symbol to recycle.
            ssym = this;
        }
        moveCnt++;

        myMoveStep--;
        // On reaching the front slot, the symbol switches from half scale to full size.
        if(myMoveStep==0){
            transform.localScale = Vector3.one;
        }
        return ssym;
    }

    private void addMoveSequence()
    {
        // SetRelative makes -240 an offset from the current x position, not an absolute position.
        Tweener t1 = transform.DOLocalMoveX(-240, fMOVE_DURATION).SetEase(Ease.Linear).SetRelative();    // this is the move
        t1.onComplete = moveDoneCB;
        mySequence.Append(t1);
    }

    private void fadeOut(){
        // The alpha fade and the growth to 1.5 scale run together over 0.25 s. isReady is set only
        // when the scale tween completes.
        transform.GetComponent<Image>().DOFade(0, fFADEOUT_DURATION).Play();
        Tweener t1 = transform.DOScale(1.5f, fFADEOUT_DURATION);
        t1.onComplete = fadeOutCB;
        t1.Play();

        if (gameCTL != null) {
            gameCTL.addTailSparkAtSigil(transform);
        }
    }

    void moveDoneCB() {
        moveCnt--;
        if(moveCnt>0) {
            // if there is another queue waiting to play, play it
            addMoveSequence();
        }
    }

    void fadeOutCB() {
        isReady = true;
    }

    public void resetUse(){
        isReady = false;
        // Four steps match the starting position at originalPoint, and half scale matches what
        // Start gives queued symbols.
        myMoveStep = 4;
        moveCnt = 0;
        transform.localPosition = originalPoint.localPosition;   // from 4th symbol pos
        transform.localScale = Vector3.one*0.5f;
        transform.GetComponent<Image>().color = Color.white;    // alpha back to 1.0f

        // Killing the old sequence stops pending slides from moving the symbol after it has been
        // repositioned, and the new sequence receives its next moves.
        mySequence.Kill();
        mySequence = DOTween.Sequence();
    }
}

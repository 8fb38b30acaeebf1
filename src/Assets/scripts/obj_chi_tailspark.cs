/*
 * A pooled spark that flies to the chi bar. setupMove starts the flight after a random 0.1 to 0.3
 * s delay. The object moves on X while its child moves on Y, in two parallel sequences with
 * different easing, so the path curves. When the child's sequence ends, the spark adds chi through
 * the handler and goes back to the pool. resetUse takes it out of the pool again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class obj_chi_tailspark : MonoBehaviour
{
    public GameObject gameCTLObj;
    /// <summary>
    /// Found in Start from gameCTLObj. destroyMe and returnToPool both use it.
    /// </summary>
    ITailSparkHandle gameCTL;

    public Transform chiBar;
    public Transform myChild;

    Sequence mySequence;
    Sequence myChildSequence;

    public bool isReady;

    public interface ITailSparkHandle
    {
        void addChi();
        Transform getObjectPoolContainer();
    }

    void Start()
    {
        if (gameCTLObj != null)
        {
            gameCTL = gameCTLObj.GetComponent<ITailSparkHandle>();
        }
    }

    public void setupMove()
    {
        transform.localScale = Vector3.one;

        Invoke("moveToChiBar", Random.Range(0.1f, 0.3f));
    }

    void moveToChiBar()
    {
        float moveTime = 0.3f;

        myChildSequence = DOTween.Sequence();
        mySequence = DOTween.Sequence();

        // Each axis first nudges 0.1 to 0.3 units relative to its position, then moves to the
        // bar's absolute position. Each step lasts 0.3 s, so the flight takes 0.6 s.
        float offset = model_GV.rndFloat(0.1f, 0.3f);
        Tweener add_tw = transform.DOMoveX(offset, moveTime);
        add_tw.SetRelative();
        add_tw.SetEase(Ease.OutCirc);
        mySequence.Append(add_tw);

        offset = model_GV.rndFloat(0.1f, 0.3f);
        Tweener add_tw2 = myChild.DOMoveY(offset, moveTime);
        add_tw2.SetRelative();
        add_tw2.SetEase(Ease.OutSine);
        myChildSequence.Append(add_tw2);

        Tweener tw = transform.DOMoveX(chiBar.position.x, moveTime);
        tw.SetEase(Ease.InCirc);
        tw.SetRelative(false);
        mySequence.Append(tw);

        Tweener tw2 = myChild.DOMoveY(chiBar.position.y, moveTime);
        tw2.SetEase(Ease.InSine);
        tw2.SetRelative(false);
        myChildSequence.Append(tw2);

        // The completion callback is on the child's sequence only. Both sequences have the same
        // length.
        myChildSequence.onComplete = destroyMe;

        mySequence.Play();
        myChildSequence.Play();
    }

    public void destroyMe()
    {
        gameCTL.addChi();

        returnToPool();
    }

    private void returnToPool()
    {
        // Marks the spark as free for reuse.
        isReady = true;
        transform.SetParent(gameCTL.getObjectPoolContainer());
        // Resets the child's Y offset left by the flight.
        myChild.localPosition = Vector3.zero;
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gameObject.SetActive(false);
    }

    public void resetUse()
    {
        isReady = false;
        // Kills any leftover sequences before the spark is reused.
        mySequence.Kill();
        myChildSequence.Kill();
        gameObject.SetActive(true);
    }
}

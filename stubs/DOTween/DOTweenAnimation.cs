// Stand-in for DOTween Pro's DOTweenAnimation: a tween the scene describes on a component; built in Start (or when first called), played if autoPlay.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using A = DG.Tweening.DOTweenAnimationType;

namespace DG.Tweening
{
    /// <summary>
    /// Only seven of DOTween Pro's animation types; the real enum also has rotation, color, text,
    /// shake and other types.
    /// </summary>
    public enum DOTweenAnimationType
    {
        Move, LocalMove, Scale, Fade, PunchPosition, PunchRotation, PunchScale
    }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType;
        public Vector3 endValueV3;
        public float endValueFloat;
        public float duration = 1f;
        public float delay;
        public AnimationCurve easeCurve;   // read by scripts as a curve to ease their own tweens with
        public bool isRelative, isFrom;
        public string id = "";
        public bool autoPlay = true, autoKill = true;
        public UnityEvent onComplete = new UnityEvent();
        Tween tween;

        void Start()
        {
            if (Current == null) Create();
        }

        // A copy made by Instantiate carries the original's tween reference; it is not ours.
        Tween Current => tween != null && ReferenceEquals(tween.owner, this) ? tween : null;

        Tween Create()
        {
            Transform tr = transform;
            Vector3 v = endValueV3;
            Tweener t;
            switch (animationType)
            {
                case A.Move: t = tr.DOMove(v, duration); break;
                case A.LocalMove: t = Tweens.To(tr, () => tr.localPosition, x => tr.localPosition = x.V3, v, duration); break;
                case A.Scale: t = tr.DOScale(v, duration); break;
                case A.Fade: t = Fade(); break;
                case A.PunchPosition: t = Tweens.Wave(tr, () => tr.localPosition, x => tr.localPosition = x.V3, v, duration, 10, false); break;
                case A.PunchRotation: t = tr.DOPunchRotation(v, duration, 10, 1); break;
                default: t = tr.DOPunchScale(v, duration, 10, 1); break;
            }
            if (t == null) throw new System.InvalidOperationException("DOTweenAnimation Fade on " + name + ": no CanvasGroup, Graphic or SpriteRenderer");

            // No ease or loops are set here, while DOTween Pro also applies the component's ease
            // type, or easeCurve, and its loop settings.
            t.SetDelay(delay).SetAutoKill(autoKill).SetRelative(isRelative);
            if (isFrom) t.From();
            t.OnComplete(() => { if (onComplete != null) onComplete.Invoke(); });
            t.owner = this;
            if (!autoPlay) t.Pause();
            return tween = t;
        }

        Tweener Fade()
        {
            if (GetComponent<CanvasGroup>() is CanvasGroup cg) return cg.DOFade(endValueFloat, duration);
            if (GetComponent<Graphic>() is Graphic g) return Tweens.Alpha(g, endValueFloat, duration);
            return GetComponent<SpriteRenderer>() is SpriteRenderer sr ? sr.DOFade(endValueFloat, duration) : null;
        }

        public void DOPlay()
        {
            Tween t = Current ?? Create();
            if (!t.started) t.delay = delay;
            t.Play();
        }

        public void DORestart(bool fromHere = false)
        {
            Tween t = Current ?? Create();
            if (fromHere && isRelative && !isFrom) t.started = false;   // re-read the start value from where the target is now
            t.delay = delay;
            t.Restart();
        }

        public void DOPause() => Current?.Pause();

        public void DOPlayById(string id)
        {
            foreach (DOTweenAnimation a in GetComponents<DOTweenAnimation>()) if (a.id == id) a.DOPlay();
        }

        public void DORestartById(string id)
        {
            foreach (DOTweenAnimation a in GetComponents<DOTweenAnimation>()) if (a.id == id) a.DORestart();
        }
    }
}

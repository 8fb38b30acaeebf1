// Stand-in for DOTween Pro's DOTweenAnimation: a tween the scene describes on a component; built in Start (or when first called), played if autoPlay.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using A = DG.Tweening.DOTweenAnimationType;

namespace DG.Tweening
{
    public enum DOTweenAnimationType
    {
        Move, LocalMove, Rotate, LocalRotate, Scale, Color, Fade, FillAmount, Text,
        PunchPosition, PunchRotation, PunchScale, ShakePosition, ShakeRotation, ShakeScale
    }

    public class DOTweenAnimation : MonoBehaviour
    {
        public Component target;   // null: this GameObject (its Transform, or its CanvasGroup/Graphic/SpriteRenderer for Fade/Color)
        public DOTweenAnimationType animationType;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public string endValueString = "";
        public float duration = 1f;
        public float delay;
        public Ease ease = Ease.OutQuad;   // Ease.INTERNAL_Custom: use easeCurve
        public AnimationCurve easeCurve;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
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
            Component c = target != null ? target : transform;
            Transform tr = c.transform;
            Vector3 v = endValueV3;
            Tweener t;
            switch (animationType)
            {
                case A.Move: t = tr.DOMove(v, duration); break;
                case A.LocalMove: t = Tweens.To(tr, () => tr.localPosition, x => tr.localPosition = x.V3, v, duration); break;
                case A.Rotate: t = tr.DORotate(v, duration); break;
                case A.LocalRotate:
                    t = Tweens.To(tr, () => tr.localEulerAngles, x => tr.localEulerAngles = x.V3, v, duration);
                    t.shortAngles = true;
                    break;
                case A.Scale: t = tr.DOScale(v, duration); break;
                case A.Color:
                    t = Find<Graphic>(c) is Graphic g ? Tweens.To(g, () => g.color, x => g.color = x.Col, endValueColor, duration)
                        : Find<SpriteRenderer>(c) is SpriteRenderer sr ? Tweens.To(sr, () => sr.color, x => sr.color = x.Col, endValueColor, duration) : null;
                    break;
                case A.Fade: t = Fade(c); break;
                case A.FillAmount:
                    t = Find<Image>(c) is Image im ? Tweens.To(im, () => im.fillAmount, x => im.fillAmount = x.x, endValueFloat, duration) : null;
                    break;
                case A.Text:
                    t = Find<Text>(c) is Text tx ? tx.DOText(endValueString, duration)
                        : Find<TMP_Text>(c) is TMP_Text tm ? Tweens.Type(tm, s => tm.text = s, endValueString, duration, true) : null;
                    break;
                case A.PunchPosition: t = Tweens.Wave(tr, () => tr.localPosition, x => tr.localPosition = x.V3, v, duration, 10, false); break;
                case A.PunchRotation: t = tr.DOPunchRotation(v, duration, 10, 1); break;
                case A.PunchScale: t = tr.DOPunchScale(v, duration, 10, 1); break;
                case A.ShakePosition: t = Tweens.Wave(tr, () => tr.localPosition, x => tr.localPosition = x.V3, v, duration, 10, true); break;
                case A.ShakeRotation: t = Tweens.Wave(tr, () => tr.localEulerAngles, x => tr.localEulerAngles = x.V3, v, duration, 10, true); break;
                default: t = Tweens.Wave(tr, () => tr.localScale, x => tr.localScale = x.V3, v, duration, 10, true); break;
            }
            if (t == null) throw new System.InvalidOperationException("DOTweenAnimation " + animationType + " on " + name + ": nothing to tween on " + c.name);

            t.SetDelay(delay).SetLoops(loops, loopType).SetAutoKill(autoKill).SetRelative(isRelative);
            if (ease == Ease.INTERNAL_Custom) t.SetEase(easeCurve); else t.SetEase(ease);
            if (isFrom) t.From();
            t.OnComplete(() => { if (onComplete != null) onComplete.Invoke(); });
            t.owner = this;
            if (!autoPlay) t.Pause();
            return tween = t;
        }

        static T Find<T>(Component c) where T : class => c as T ?? c.GetComponent<T>();

        Tweener Fade(Component c)
        {
            if (!(c is Graphic || c is SpriteRenderer) && Find<CanvasGroup>(c) is CanvasGroup cg) return cg.DOFade(endValueFloat, duration);
            if (Find<Graphic>(c) is Graphic g) return Tweens.Alpha(g, endValueFloat, duration);
            return Find<SpriteRenderer>(c) is SpriteRenderer sr ? sr.DOFade(endValueFloat, duration) : null;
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

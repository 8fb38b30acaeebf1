// Stand-in for uGUI (UnityEngine.UI), UnityEngine.Events and UnityEngine.EventSystems: state-holding widgets, events, and host-driven taps and drags.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        // Scene-wired listeners: a method of a component by name, copied (and pointed at the copies) by Instantiate.
        internal List<(Object target, string method)> persistent = new List<(Object, string)>();
        /// <summary>
        /// Unity adds persistent listeners only through editor tools; here any code can add them at
        /// run time.
        /// </summary>
        public void AddPersistentListener(Object target, string method) => persistent.Add((target, method));
        protected void InvokePersistent(object arg)
        {
            foreach (var (target, method) in persistent.ToList())
                if (target != null) PlayerLoop.Call(target, method, arg);
        }
        internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.persistent = persistent.Select(p => ((Object)Object.Remap(p.target, map), p.method)).ToList();
            copy.ClearRuntime();
            return copy;
        }
        protected abstract void ClearRuntime();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { InvokePersistent(null); foreach (var c in calls.ToList()) c(); }
        protected override void ClearRuntime() => calls = new List<UnityAction>();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { InvokePersistent(arg0); foreach (var c in calls.ToList()) c(arg0); }
        protected override void ClearRuntime() => calls = new List<UnityAction<T0>>();
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
        public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
        /// <summary>
        /// Persistent listeners are skipped for two-argument events, unlike Unity, which calls them
        /// as for the other event types.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1) { foreach (var c in calls.ToList()) c(arg0, arg1); }
        protected override void ClearRuntime() => calls = new List<UnityAction<T0, T1>>();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public GameObject pointerPress, pointerDrag, pointerEnter;
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
    }

    public class EventSystem : UIBehaviour
    {
        // Host-facing: a tap sends pointer down, up and click to the nearest object (self or parent) that handles each,
        // unless a CanvasGroup above it lets no raycast through.
        public static void Tap(GameObject go)
        {
            if (!Reachable(go)) return;
            var data = new PointerEventData { position = go.transform.position, pointerPress = go, pointerEnter = go };
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        }

        // A drag presses the object, moves the pointer to worldPos and lets go there: pointer down, begin drag, drag, pointer up, end drag.
        public static void Drag(GameObject go, Vector3 worldPos)
        {
            var data = new PointerEventData { position = go.transform.position, pointerPress = go, pointerDrag = go, pointerEnter = go };
            var touching = Collider.Touching(go);
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
            Input.mousePosition = worldPos;
            data.position = worldPos;
            // no hit-testing here: the pointer stays over the pressed object only if that object follows the drag
            if (Handler<IDragHandler>(go) == null) data.pointerEnter = null;
            Send<IDragHandler>(go, h => h.OnDrag(data));
            touching = Triggers(go, touching);
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
            Triggers(go, touching);
        }

        // A dragged object with a Collider that comes onto (or leaves) another collider's object: OnTriggerEnter (Exit) to both.
        static List<Collider> Triggers(GameObject go, List<Collider> was)
        {
            var now = Collider.Touching(go);
            var mine = go.GetComponent<Collider>();
            foreach (var c in now.Except(was)) { go.SendMessage("OnTriggerEnter", c); c.gameObject.SendMessage("OnTriggerEnter", mine); }
            foreach (var c in was.Except(now)) { go.SendMessage("OnTriggerExit", c); c.gameObject.SendMessage("OnTriggerExit", mine); }
            return now;
        }

        public static bool Reachable(GameObject go) => !Groups(go).Any(g => !g.blocksRaycasts);

        internal static IEnumerable<CanvasGroup> Groups(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup g && g.isActiveAndEnabled) yield return g;
        }

        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponents<T>().Any(h => !(h is Behaviour b) || b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }

        static void Send<T>(GameObject go, Action<T> call)
        {
            var target = Handler<T>(go);
            if (target == null) return;
            foreach (var h in target.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled))
            {
                try { call(h); }
                catch (Exception e) { PlayerLoop.Report(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        /// <summary>
        /// Tap and Drag never read raycastTarget; in Unity a Graphic with it off is not hit by the
        /// pointer.
        /// </summary>
        public bool raycastTarget = true;
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        /// <summary>
        /// Stored as given; Unity clamps fillAmount to the range 0 to 1.
        /// </summary>
        public float fillAmount = 1f;
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public Font font;
        public int fontSize = 14;
        public bool resizeTextForBestFit;
        public VerticalWrapMode verticalOverflow;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public SpriteState spriteState { get; set; }
        public bool IsInteractable() => interactable && !EventSystem.Groups(gameObject).Any(g => !g.interactable);
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public float minValue = 0f, maxValue = 1f;
        /// <summary>
        /// Stored unclamped, with no rounding and no change event; Unity keeps value between
        /// minValue and maxValue and raises onValueChanged.
        /// </summary>
        public float value { get; set; }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        /// <summary>
        /// Setting text raises no event and onEndEdit fires only when the host invokes it; Unity
        /// raises onValueChanged on text changes and onEndEdit when editing ends.
        /// </summary>
        public string text { get; set; } = "";
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }

    public class Shadow : UIBehaviour
    {
        public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
    }
    public class Outline : Shadow { }
}

// Stand-in for the Unity engine's UI: UnityEngine.Events (UnityAction, UnityEvent),
// UnityEngine.EventSystems (EventSystem, EventTrigger, BaseEventData) and UnityEngine.UI (Graphic,
// Image, Text, Button, InputField, ScrollRect, Selectable, Shadow and the mesh-effect types). They
// hold state only; the host's click, press, type and tree commands reach them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }

        /// <summary>Every listener in order; a null listener throws as the engine's does.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try { call(); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        /// <summary>
        /// This stub's UnityEvent&lt;T0&gt; has only AddListener and Invoke, unlike Unity's, which
        /// also has RemoveListener and RemoveAllListeners.
        /// </summary>
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                try { call(arg0); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    /// <summary>The current one is the last enabled; while it is disabled the host refuses clicks.</summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem instance;
        public static EventSystem current
        {
            get { return instance != null && !instance.destroyed ? instance : null; }
            set { instance = value; }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public EventSystem() { instance = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped in this stub, unlike Unity, where BaseEventData
        /// keeps it for currentInputModule and selectedObject.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        internal override void OnCloned() { triggers = new List<Entry>(); }

        /// <summary>Runs the entries for one pointer event.</summary>
        internal bool Fire(EventTriggerType type)
        {
            bool any = false;
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == type)
                {
                    any = true;
                    e.callback.Invoke(new PointerEventData(EventSystem.current));
                }
            return any;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1;
    }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public Transition transition = Transition.ColorTint;
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void OnCloned() { onClick = new ButtonClickedEvent(); }
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();

        public void Clear() { stream.Clear(); }
        public void GetUIVertexStream(List<UIVertex> output) { output.Clear(); output.AddRange(stream); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { stream.AddRange(verts); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Vector2 effectDistance = new Vector2(1, -1);
        /// <summary>
        /// No shadow vertices are added in this stub, unlike Unity's Shadow, which adds a copy of
        /// each vertex moved by effectDistance and tinted with effectColor.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) { }
    }
}

// Stand-in for the Unity engine's UI and event packages: UnityEvent, Graphic (a dirty graphic is
// rebuilt at the end of the frame: its mesh comes from OnPopulateMesh), Text, Image, Outline,
// Button, Slider, Toggle, EventSystem and EventTrigger, with working events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();
        public void RemoveAllListeners() => listeners.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction l in listeners.ToList()) l(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToList()) l(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class VertexHelper
    {
        readonly List<Vector3> vertices = new List<Vector3>();
        public int currentVertCount => vertices.Count;
        public void Clear() => vertices.Clear();
        /// <summary>
        /// Only the position is kept; color and uv0 are dropped, where Unity's VertexHelper stores
        /// them with each vertex.
        /// </summary>
        public void AddVert(Vector3 position, Color color, Vector2 uv0) => vertices.Add(position);
    }

    public class Graphic : MonoBehaviour
    {
        internal static readonly HashSet<Graphic> dirty = new HashSet<Graphic>();
        [SerializeField] Color m_Color = Color.white;

        /// <summary>Host side: the vertex count of the mesh last built.</summary>
        [NonSerialized] public int vertexCount;

        public virtual Color color
        {
            get => m_Color;
            set
            {
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual void SetMaterialDirty() => dirty.Add(this);
        public virtual void SetVerticesDirty() => dirty.Add(this);

        /// <summary>The canvas's rebuild: fills a new mesh from OnPopulateMesh.</summary>
        public void Rebuild()
        {
            dirty.Remove(this);
            if (destroyed) return;
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            vertexCount = vh.currentVertCount;
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var corners = new Vector3[4];
            (transform as RectTransform)?.GetWorldCorners(corners);
            foreach (var corner in corners) vh.AddVert(corner, color, Vector2.zero);
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public string text
        {
            get => m_Text;
            set
            {
                m_Text = value;
                SetVerticesDirty();
            }
        }
    }

    public class Image : Graphic
    {
    }

    /// <summary>
    /// Only holds a color: unlike Unity's Outline, a mesh effect, it adds no outline vertices.
    /// </summary>
    public class Outline : Behaviour
    {
        public Color effectColor;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float minValue, maxValue = 1f;
        [SerializeField] float m_Value;
        public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();

        /// <summary>Clamped to the range; onValueChanged is raised when the value changes.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                value = Mathf.Clamp(value, minValue, maxValue);
                if (value == m_Value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        [SerializeField] bool m_IsOn = true;
        public UnityEvent<bool> onValueChanged { get; set; } = new UnityEvent<bool>();

        /// <summary>onValueChanged is raised only when the value changes.</summary>
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (value == m_IsOn) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    /// <summary>
    /// IsPointerOverGameObject reads the overUI flag the host sets on a touch, instead of
    /// raycasting the UI as Unity does.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        public int pixelDragThreshold = 10;

        void Awake() => current = this;

        /// <summary>Whether the pointer (a touch's finger id) lies on a UI element.</summary>
        public bool IsPointerOverGameObject(int pointerId) => Host.touches.Any(t => t.fingerId == pointerId && t.overUI);
    }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>Not serialized here, so a copy starts with no entries, as it has no listeners.</summary>
        [NonSerialized] public List<Entry> triggers = new List<Entry>();

        /// <summary>
        /// Only PointerClick entries are dispatched; Unity's EventTrigger also runs enter, exit,
        /// down and up entries from its matching handlers.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            foreach (var entry in triggers.Where(e => e.eventID == EventTriggerType.PointerClick).ToList())
                entry.callback.Invoke(eventData);
        }
    }
}

// Stand-in for the Unity engine's UI ScrollRect (vertical use): the content's offset inside the viewport
// as a normalized position (y 1 = top, 0 = bottom), inertia velocity and the value-changed event.
// Nothing is dragged or drawn; the host or a test scrolls by setting normalizedPosition.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content;
        public RectTransform viewport;
        public Vector2 velocity;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        float m_NormalizedX;

        public void StopMovement() { velocity = Vector2.zero; }

        // How far the content can move: its height beyond the viewport's.
        float ScrollRange()
        {
            RectTransform view = viewport != null ? viewport : (RectTransform)transform;
            return Mathf.Max(0f, content.sizeDelta.y - view.rect.height);
        }

        public Vector2 normalizedPosition
        {
            get
            {
                float range = ScrollRange();
                return new Vector2(m_NormalizedX, range > 0f ? 1f - content.anchoredPosition.y / range : 1f);
            }
            set
            {
                m_NormalizedX = value.x;
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1f - value.y) * ScrollRange());
                onValueChanged.Invoke(normalizedPosition);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedX, value); }
        }
    }
}

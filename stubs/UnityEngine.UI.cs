// Stand-in for Unity's UI and event system: the scroll view, a Text that prints its new text, and the
// drag handlers that the host calls for a drag.
using System;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }

    public class Text : MonoBehaviour
    {
        private string shown;

        public string text
        {
            set
            {
                if (value != shown) Console.WriteLine("text " + gameObject.name + " " + value);
                shown = value;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

// Stand-in for Unity's engine (UnityEngine): UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> calls = new();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                call();
        }

        internal UnityEvent Copy() => new UnityEvent { calls = new List<UnityAction>(calls) };
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData) => onClick.Invoke();

        /// <summary>
        /// The clone keeps the listeners added with AddListener; Unity's Instantiate copies only
        /// the persistent inspector calls, so a clone there starts without them.
        /// </summary>
        internal override void Cloned() => onClick = onClick.Copy();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    // Always present; Engine.Click selects the tapped Button's object (or nothing), as Unity's input module does.
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

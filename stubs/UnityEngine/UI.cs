// Stand-in for the Unity engine's UI and event system types.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color;
    }

    public class Button : Component { }

    public class Slider : Component
    {
        /// <summary>
        /// Changing minValue or maxValue here leaves the current value as it is, whereas Unity's
        /// Slider clamps its value again to the new range.
        /// </summary>
        public float minValue = 0, maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Scrollbar : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, pressPosition;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class TouchInputModule : Component { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Stand-in for the ad service: there is none, so no ad is ever shown.</summary>
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) { }
        public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Failed);
    }
}

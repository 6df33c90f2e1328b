// Stand-in for Unity's UI, events, event system, playables and timeline: plain state, and UnityEvent
// calling its listeners. Nothing is drawn, and no timeline plays by itself.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The host fills it in for a drag: where the pointer is and what is being dragged.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position;
        public GameObject pointerDrag;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityEngine.Playables
{
    public class PlayableAsset : Object
    {
        public double duration;
    }

    /// <summary>
    /// Play starts the asset at time 0; time moves only when it is set.
    /// </summary>
    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset { get; private set; }
        public double time;
        public double duration => playableAsset == null ? 0 : playableAsset.duration;

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            time = 0;
        }
    }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset
    {
    }
}

// Stand-in for UnityEngine.EventSystems: the EventSystem's selection (SetSelectedGameObject
// raises Deselect on the old object and Select on the new one through their EventTriggers) and
// EventTrigger entries. There is no pointer and no input module: the host moves the selection.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        Select = 9,
        Deselect = 10,
    }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] List<Entry> m_Delegates = new List<Entry>();

        public List<Entry> triggers { get => m_Delegates; set => m_Delegates = value; }

        internal void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in m_Delegates.ToArray())
                if (entry.eventID == id) entry.callback?.Invoke(eventData);
        }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        static EventSystem() => Engine.Resetting += systems.Clear;

        [NonSerialized] GameObject selected;

        /// <summary>The enabled EventSystem (the first one enabled, unless set).</summary>
        public static EventSystem current
        {
            get => systems.Count > 0 ? systems[0] : null;
            set
            {
                if (!systems.Remove(value)) return;
                systems.Insert(0, value);
            }
        }

        public GameObject currentSelectedGameObject => selected;

        protected virtual void OnEnable() => systems.Add(this);
        protected virtual void OnDisable() => systems.Remove(this);

        /// <summary>
        /// A call made from inside a Select or Deselect callback goes ahead here, while Unity logs
        /// an error and ignores a selection change made during another one.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == this.selected) return;
            var data = new BaseEventData(this);
            Execute(this.selected, EventTriggerType.Deselect, data);
            this.selected = selected;
            Execute(selected, EventTriggerType.Select, data);
        }

        static void Execute(GameObject target, EventTriggerType id, BaseEventData data)
        {
            if (target == null) return;
            // Only EventTrigger components get Select and Deselect here; Unity sends them to every
            // active component that implements ISelectHandler or IDeselectHandler.
            foreach (var trigger in target.GetComponents<EventTrigger>())
                if (trigger.isActiveAndEnabled) trigger.Execute(id, data);
        }
    }
}

/*
 * Attaches to a Unity Selectable on the same GameObject and forwards its select, deselect,
 * pointer-enter and pointer-exit events to plain C# events that other code subscribes to. Awake
 * finds the Selectable and makes sure an EventTrigger exists. Start then adds one trigger entry
 * per event type, each routing to the matching On* method. onSwitchCategory has no trigger entry,
 * so it fires only when OnSwitchCategory is called directly. Subclasses that override Awake or
 * Start must call the base versions to keep this wiring in place.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    /// <summary>
    /// SelectableのEventに任意メソッドを登録する制御のベースクラス
    /// </summary>
    public class SelectableEventBase : MonoBehaviour
    {
        /// <summary>
        /// Although public, this field is overwritten in Awake with the Selectable found on this
        /// GameObject.
        /// </summary>
        public Selectable targetSelectable;
        
        /// <summary>
        /// 各イベント発火時に実行されるAction
        /// </summary>
        public event Action onSelect = () => { };
        public event Action onDeselect = () => { };
        public event Action onPointerEnter = () => { };
        public event Action onPointerExit = () => { };
        public event Action onSwitchCategory = () => { };
        
        /// <summary>
        /// Created or reused in Awake and filled in Start; subclasses can add their own entries to
        /// it.
        /// </summary>
        protected EventTrigger eventTrigger;

        /// <summary>
        /// 各メソッドの先頭で上記のActionを呼び出すハンドラ
        /// </summary>
        public void OnSelect() => onSelect?.Invoke();
        public void OnDeselect() => onDeselect?.Invoke();
        public void OnPointerEnter() => onPointerEnter?.Invoke();
        public void OnPointerExit() => onPointerExit?.Invoke();
        public void OnSwitchCategory() => onSwitchCategory?.Invoke();

        protected virtual void Awake()
        {
            // When no Selectable sits on this GameObject, an error is logged.
            if (!TryGetComponent(out targetSelectable))
            {
                Debug.LogError("Selectableを設定してください");
            }
            
            // An EventTrigger set up in the editor is reused, so its existing entries stay; a new
            // one is added only when none exists.
            eventTrigger = targetSelectable.gameObject.GetComponent<EventTrigger>();

            if (eventTrigger == null)
            {
                eventTrigger = targetSelectable.gameObject.AddComponent<EventTrigger>();
            }
        }

        protected virtual void Start()
        {
            // Entries are registered in Start, after every Awake has run. The BaseEventData
            // argument is dropped, so subscribers receive no event details.
            AddEventTrigger(eventTrigger, EventTriggerType.Select, (data) => OnSelect());
            AddEventTrigger(eventTrigger, EventTriggerType.Deselect, (data) => OnDeselect());
            AddEventTrigger(eventTrigger, EventTriggerType.PointerEnter, (data) => OnPointerEnter());
            AddEventTrigger(eventTrigger, EventTriggerType.PointerExit, (data) => OnPointerExit());
        }

        /// <summary>
        /// EventTriggerにキーに対応するメソッドを登録する
        /// </summary>
        /// <param name="trigger"></param>
        /// <param name="eventType"></param>
        /// <param name="action"></param>
        private void AddEventTrigger(EventTrigger trigger, EventTriggerType eventType, UnityAction<BaseEventData> action)
        {
            // Each call appends a new Entry even if one for the same eventType already exists; in
            // that case both entries run.
            var entry = new EventTrigger.Entry { eventID = eventType };
            entry.callback.AddListener(action);
            trigger.triggers.Add(entry);
        }
    }
}

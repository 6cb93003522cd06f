/*
 * Extends SelectableEventBase with a selected flag and a category tag used by the settings rows.
 * Awake attaches focus handlers only when a SettingsSelectableAnimation sits on the same object.
 * Selecting highlights the category and flags this control. Deselecting waits for focus to move,
 * clears the flag if focus went to another control of the same category, and asks
 * SettingsPresenter to update navigation for the categories numbered one below and one above.
 * OnCloseSettings makes the same neighbour updates without waiting.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class VenomSelectable : SelectableEventBase
    {
        private bool isSelected;

        public SettingsCategoryType CategoryType { get; set; }
        private SettingsSelectableAnimation settingsAnimation;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Equal values return early, so the transition animation plays only on a real
                // change.
                if (isSelected == value) { return; }
                isSelected = value;
                settingsAnimation?.PlayTransition(isSelected);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            settingsAnimation = GetComponent<SettingsSelectableAnimation>();
            // Without the animation component none of the handlers below are attached, so
            // selecting this control does not set IsSelected.
            if (settingsAnimation == null) { return; }
            onSelect += () => settingsAnimation.FocusCategory(true);

            onDeselect += () => settingsAnimation.FocusCategory(false);

            onSelect += () => IsSelected = true;


            onDeselect += async () =>
            {
                // Waits until the event system's current selection is no longer this object, so
                // the checks below see the newly focused control.
                await UniTask.WaitUntil(() => EventSystem.current.currentSelectedGameObject != gameObject);
                if (EventSystem.current.currentSelectedGameObject == null) { return; }
                if (EventSystem.current.currentSelectedGameObject.TryGetComponent(out VenomSelectable venomSelectable))
                {
                    // The newly focused control sets its own flag through its onSelect handler, so
                    // within one category the flag moves over to it.
                    if (venomSelectable.CategoryType == CategoryType) { IsSelected = false; }
                    // Enum.IsDefined keeps the call from being made with a value outside the enum,
                    // for the category below here and for the one above at the next check.
                    if (Enum.IsDefined(typeof(SettingsCategoryType), (int)CategoryType - 1))
                    {
                        SettingsPresenter.Instance.UpdateNavigation(targetSelectable, null, CategoryType - 1);
                    }
                    if (Enum.IsDefined(typeof(SettingsCategoryType), (int)CategoryType + 1))
                    {
                        SettingsPresenter.Instance.UpdateNavigation(null, targetSelectable, CategoryType + 1);
                    }
                }

            };
        }

        protected override void Start()
        {
            base.Start();
            if (targetSelectable is Slider slider)
            {
                // Combined with the 0–10 range that SECategory and VoiceCategory set, the slider
                // moves in whole steps across eleven positions.
                slider.wholeNumbers = true;
            }
        }

        /// <summary>
        /// The target selectable as T, or null when it is another kind.
        /// </summary>
        public T TryGetValue<T>() where T : Selectable
        {
            return targetSelectable as T;
        }

        public void OnCloseSettings()
        {

            // Makes the same neighbour navigation updates as the deselect handler, but runs them
            // immediately.
            if (Enum.IsDefined(typeof(SettingsCategoryType), (int)CategoryType - 1))
            {
                SettingsPresenter.Instance.UpdateNavigation(targetSelectable, null, CategoryType - 1);
            }
            if (Enum.IsDefined(typeof(SettingsCategoryType), (int)CategoryType + 1))
            {
                SettingsPresenter.Instance.UpdateNavigation(null, targetSelectable, CategoryType + 1);
            }
        }

    }
}

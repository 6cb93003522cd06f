/*
 * Handles the line-frequency row with the same pattern as its sibling rows. Initialize maps Low,
 * Medium and High to their buttons, flags the one equal to GameManager.instance.LineFreq, and sets
 * each button's category. It also subscribes handlers that save the picked frequency to
 * GameManager and apply it through SettingsChanger. SetNavigation must follow Initialize; it reads
 * the presenter's selected controls for CharaSize (down) and DisplayLine (up).
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class LineFreqCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable lowButton;
        [SerializeField]
        private VenomSelectable mediumButton;
        [SerializeField]
        private VenomSelectable highButton;
        /// <summary>
        /// Null until Initialize runs.
        /// </summary>
        private Dictionary<global::Venom.Settings.LineFreq, VenomSelectable> lineFreqButtonMap;
        [SerializeField]
        private SettingsCategoryType categoryType;
        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            lineFreqButtonMap = new Dictionary<global::Venom.Settings.LineFreq, VenomSelectable>
            {
                { global::Venom.Settings.LineFreq.Low, lowButton },
                { global::Venom.Settings.LineFreq.Medium, mediumButton },
                { global::Venom.Settings.LineFreq.High, highButton }
            };
            foreach (var pair in lineFreqButtonMap)
            {
                if (pair.Key == GameManager.instance.LineFreq)
                {
                    pair.Value.IsSelected = true;
                }
                else
                {
                    // Non-matching buttons are cleared explicitly rather than keeping their
                    // previous flag.
                    pair.Value.IsSelected = false;
                }

                pair.Value.CategoryType = categoryType;

                // Each lambda captures its own iteration's pair, so each button stores its own
                // frequency.
                pair.Value.onSelect += () =>
                {
                    GameManager.instance.LineFreq = pair.Key;
                };
                // Reads back the value the handler above stored, so the order of the two
                // subscriptions matters.
                pair.Value.onSelect += () =>
                {
                    SettingsChanger.Instance.UpdateLineFreq(GameManager.instance.LineFreq);
                };
            }


        }

        public void SetNavigation()
        {
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.CharaSize).FirstOrDefault()?.targetSelectable;
            var afterSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.DisplayLine).FirstOrDefault()?.targetSelectable;

            foreach (var button in lineFreqButtonMap.Values)
            {
                // Navigation is a value type: copy, edit, then write it back.
                var navigation = button.targetSelectable.navigation;
                // In Explicit mode only the links set here are followed, and a null link blocks
                // movement in that direction.
                navigation.mode = Navigation.Mode.Explicit;
                navigation.selectOnDown = beforeSelectable;
                navigation.selectOnUp = afterSelectable;
                button.targetSelectable.navigation = navigation;
            }
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            // ToArray builds a new array on each call, so callers can change it without touching
            // the map.
            return lineFreqButtonMap.Values.ToArray();
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Null when no button is flagged.
            return lineFreqButtonMap.Values.FirstOrDefault(button => button.IsSelected);
        }
    }


}

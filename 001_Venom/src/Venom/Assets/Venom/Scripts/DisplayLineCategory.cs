/*
 * Drives the on/off row for line display in the settings screen, using the same steps as the other
 * choice rows. Initialize pairs the two DisplayLine values with their buttons, flags the one equal
 * to GameManager.instance.DisplayLine, and stamps the row's category on both. It also hooks
 * selection so that the chosen value is stored in GameManager and then pushed to SettingsChanger.
 * SetNavigation must run after Initialize; it points down at the LineFreq row's selected control
 * and up at the Voice row's.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class DisplayLineCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable onButton;
        [SerializeField]
        private VenomSelectable offButton;
        private Dictionary<global::Venom.Settings.DisplayLine, VenomSelectable> displayLineButtonMap;
        [SerializeField]
        private SettingsCategoryType categoryType;
        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            displayLineButtonMap = new Dictionary<global::Venom.Settings.DisplayLine, VenomSelectable>
            {
                { global::Venom.Settings.DisplayLine.On, onButton },
                { global::Venom.Settings.DisplayLine.Off, offButton }
            };
            // Both buttons are visited, so a flag left from earlier is cleared unless that button
            // matches the stored value.
            foreach (var pair in displayLineButtonMap)
            {
                if (pair.Key == GameManager.instance.DisplayLine)
                {
                    pair.Value.IsSelected = true;
                }
                else
                {
                    pair.Value.IsSelected = false;
                }

                pair.Value.CategoryType = categoryType;

                // Each lambda holds its own iteration's pair, so the On button always stores On
                // and the Off button stores Off.
                pair.Value.onSelect += () =>
                {
                    GameManager.instance.DisplayLine = pair.Key;
                };
                // Pushes the value that the handler above has just stored, so it relies on that
                // handler running first.
                pair.Value.onSelect += () =>
                {
                    SettingsChanger.Instance.UpdateDisplayLine(GameManager.instance.DisplayLine);
                };
            }


        }

        public void SetNavigation()
        {
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.LineFreq).FirstOrDefault()?.targetSelectable;
            var afterSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.Voice).FirstOrDefault()?.targetSelectable;

            foreach (var button in displayLineButtonMap.Values)
            {
                // Navigation is a value type, so it is copied, changed and written back.
                var navigation = button.targetSelectable.navigation;
                navigation.mode = Navigation.Mode.Explicit;
                navigation.selectOnDown = beforeSelectable;
                navigation.selectOnUp = afterSelectable;
                button.targetSelectable.navigation = navigation;
            }
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return displayLineButtonMap.Values.ToArray();
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Null when neither button is flagged.
            return displayLineButtonMap.Values.FirstOrDefault(button => button.IsSelected);
        }
    }


}

/*
 * Controls the full screen / window row. Initialize pairs the two ScreenSize values with their
 * buttons, flags the one equal to GameManager.instance.ScreenSize, and sets each button's
 * category. It also hooks selection to save the choice to GameManager and then apply it through
 * SettingsChanger.UpdateScreenSize. SetNavigation needs the map built by Initialize and links each
 * button upward only, to the Language row's selected control.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class ScreenSizeCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable fullScreenButton;

        [SerializeField]
        private VenomSelectable windowButton;
        private Dictionary<global::Venom.Settings.ScreenSize, VenomSelectable> screenSizeButtonMap;
        [SerializeField]
        private SettingsCategoryType categoryType;
        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            screenSizeButtonMap = new Dictionary<global::Venom.Settings.ScreenSize, VenomSelectable>
            {
                { global::Venom.Settings.ScreenSize.FullScreen, fullScreenButton },
                { global::Venom.Settings.ScreenSize.Window, windowButton }
            };
            // Both buttons are visited so that the one not matching the stored value is cleared
            // rather than left flagged.
            foreach (var pair in screenSizeButtonMap)
            {
                if (pair.Key == GameManager.instance.ScreenSize)
                {
                    pair.Value.IsSelected = true;
                }
                else
                {
                    pair.Value.IsSelected = false;
                }

                pair.Value.CategoryType = categoryType;

                // Each closure holds its own iteration's pair and key.
                pair.Value.onSelect += () =>
                {
                    GameManager.instance.ScreenSize = pair.Key;
                };
                // Reads the size the handler above has just stored, so this handler must come
                // after it.
                pair.Value.onSelect += () =>
                {
                    SettingsChanger.Instance.UpdateScreenSize(GameManager.instance.ScreenSize);
                };
            }


        }
        public void SetNavigation()
        {
            //languageボタンを取得する
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.Language).FirstOrDefault()?.targetSelectable;

            foreach (var button in screenSizeButtonMap.Values)
            {
                // Navigation is a struct and must be written back after editing; selectOnDown is
                // left as it was.
                var navigation = button.targetSelectable.navigation;
                navigation.mode = Navigation.Mode.Explicit;
                navigation.selectOnUp = beforeSelectable;
                button.targetSelectable.navigation = navigation;
            }
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return screenSizeButtonMap.Values.ToArray();
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Null when neither button is flagged.
            return screenSizeButtonMap.Values.FirstOrDefault(button => button.IsSelected);
        }
    }


}

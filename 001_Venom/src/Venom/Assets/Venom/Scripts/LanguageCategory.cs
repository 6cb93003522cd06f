/*
 * Runs the language row of the settings screen. Initialize pairs four language values with four
 * serialized buttons, flags the one equal to GameManager.instance.Language, and tags each button
 * with this row's category. Selecting a button writes its language to GameManager and passes it to
 * SettingsChanger.UpdateLanguage. SetNavigation is valid only after Initialize; it links every
 * button down to the ScreenSize row's chosen control and up to the CharaSize row's.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class LanguageCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable japaneseButton;
        [SerializeField]
        private VenomSelectable englishButton;
        [SerializeField]
        private VenomSelectable chineseSimplifiedButton;
        [SerializeField]
        private VenomSelectable chineseTraditionalButton;
        private Dictionary<global::Venom.Settings.LanguageType, VenomSelectable> languageTypeButtonMap;
        [SerializeField]
        private SettingsCategoryType categoryType;
        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            // Enum values missing from this map have no button, so if GameManager holds such a
            // value, every button is left unflagged.
            languageTypeButtonMap = new Dictionary<global::Venom.Settings.LanguageType, VenomSelectable>
            {
                { global::Venom.Settings.LanguageType.Japanese, japaneseButton },
                { global::Venom.Settings.LanguageType.English, englishButton },
                { global::Venom.Settings.LanguageType.Chinese_Simplified, chineseSimplifiedButton },
                { global::Venom.Settings.LanguageType.Chinese_Traditional, chineseTraditionalButton }
            };
            foreach (var pair in languageTypeButtonMap)
            {
                if (pair.Key == GameManager.instance.Language)
                {
                    pair.Value.IsSelected = true;
                }
                else
                {
                    pair.Value.IsSelected = false;
                }

                pair.Value.CategoryType = categoryType;

                // Each closure captures its own iteration's pair, so every button writes its own
                // language.
                pair.Value.onSelect += () =>
                {
                    GameManager.instance.Language = pair.Key;
                };
                pair.Value.onSelect += () =>
                {
                    // Unlike the other rows, this passes the captured key itself instead of
                    // reading it back from GameManager, so it does not depend on the handler above
                    // having run first.
                    SettingsChanger.Instance.UpdateLanguage(pair.Key);
                };
            }


        }

        public void SetNavigation()
        {
            // FirstOrDefault()?.targetSelectable yields null when the presenter holds no entry for
            // that category; the link in that direction is then empty.
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.ScreenSize).FirstOrDefault()?.targetSelectable;
            var afterSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.CharaSize).FirstOrDefault()?.targetSelectable;

            foreach (var button in languageTypeButtonMap.Values)
            {
                // Navigation is a struct, so the edited copy has to be assigned back.
                var navigation = button.targetSelectable.navigation;
                navigation.mode = Navigation.Mode.Explicit;
                navigation.selectOnDown = beforeSelectable;
                navigation.selectOnUp = afterSelectable;
                button.targetSelectable.navigation = navigation;
            }
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return languageTypeButtonMap.Values.ToArray();
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Returns the first flagged button in the dictionary's enumeration, or null if there
            // is none.
            return languageTypeButtonMap.Values.FirstOrDefault(button => button.IsSelected);
        }
    }


}

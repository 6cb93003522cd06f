/*
 * Builds the character-size row of the settings screen. Initialize maps each size value to one of
 * three serialized buttons, flags the button equal to GameManager.instance.CharaSize, tags every
 * button with this row's category, and subscribes handlers that store and apply a newly picked
 * size. SetNavigation needs the map built by Initialize; it links every button down to the
 * Language row's selected control and up to the LineFreq row's. The two getters expose the buttons
 * and the current choice.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class CharaSizeCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable bigButton;
        [SerializeField]
        private VenomSelectable middleButton;
        [SerializeField]
        private VenomSelectable smallButton;
        /// <summary>
        /// Filled only by Initialize and null until then, so SetNavigation and the getters must not
        /// run first.
        /// </summary>
        private Dictionary<global::Venom.Settings.CharaSize, VenomSelectable> charaSizeButtonMap;
        [SerializeField]
        private SettingsCategoryType categoryType;
        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            charaSizeButtonMap = new Dictionary<global::Venom.Settings.CharaSize, VenomSelectable>
            {
                { global::Venom.Settings.CharaSize.Big, bigButton },
                { global::Venom.Settings.CharaSize.Middle, middleButton },
                { global::Venom.Settings.CharaSize.Small, smallButton }
            };
            foreach (var pair in charaSizeButtonMap)
            {
                if (pair.Key == GameManager.instance.CharaSize)
                {
                    pair.Value.IsSelected = true;
                }
                else
                {
                    // Non-matching buttons are cleared explicitly rather than left at their
                    // previous flag; if the stored size matches no key, no button is flagged.
                    pair.Value.IsSelected = false;
                }

                pair.Value.CategoryType = categoryType;

                // foreach gives each iteration its own pair, so every lambda keeps its own size
                // key.
                pair.Value.onSelect += () =>
                {
                    GameManager.instance.CharaSize = pair.Key;
                };
                // Reads back the size the handler above just stored, so it has to stay subscribed
                // after that handler.
                pair.Value.onSelect += () =>
                {
                    SettingsChanger.Instance.UpdateCharaSize(GameManager.instance.CharaSize);
                };
            }


        }

        public void SetNavigation()
        {
            //languageボタンを取得する
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.Language).FirstOrDefault()?.targetSelectable;
            var afterSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.LineFreq).FirstOrDefault()?.targetSelectable;

            foreach (var button in charaSizeButtonMap.Values)
            {
                // Navigation is a struct, so it is copied, edited and assigned back; editing the
                // copy alone would change nothing.
                var navigation = button.targetSelectable.navigation;
                // Explicit mode makes Unity follow only these links; a null neighbor, which occurs
                // when the presenter holds no entry for that category, leaves that direction with
                // nowhere to go.
                navigation.mode = Navigation.Mode.Explicit;
                navigation.selectOnDown = beforeSelectable;
                navigation.selectOnUp = afterSelectable;
                button.targetSelectable.navigation = navigation;
            }
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return charaSizeButtonMap.Values.ToArray();
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Null when no button carries IsSelected.
            return charaSizeButtonMap.Values.FirstOrDefault(button => button.IsSelected);
        }
    }


}

/*
 * Binds a settings-menu slider to the game's BGM volume, mapping the stored 0–1 volume onto a 0–10
 * slider scale and back again. Initialize reads the current volume, fills the slider and its
 * number label, and only then subscribes the change handler. After that, each slider move writes
 * the volume back to GameManager, updates the label and pushes the new value to the BGM manager.
 * SetNavigation links up/down movement to the SE and Voice sliders it finds in SettingsPresenter's
 * selected list.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class BGMCategory : MonoBehaviour,ISettingsCategory
    {
        [SerializeField] private VenomSelectable bgmSlider;
        [SerializeField] private TextMeshProUGUI bgmNumber;
        [SerializeField] private SettingsCategoryType categoryType;
        
        public SettingsCategoryType CategoryType => categoryType;

        /// <summary>
        /// スライダーの初期化
        /// </summary>
        public void Initialize()
        {
            // When no Slider comes back, the value setup and listener are skipped, but the
            // category tag below is still assigned.
            var bgmSliderComponent = bgmSlider.TryGetValue<Slider>();
            
            if (bgmSliderComponent != null)
            {
                bgmSliderComponent.minValue = 0;
                bgmSliderComponent.maxValue = 10;
                // Example: a bgmVolume of 0.73 becomes 7.3, which rounds to 7. The listener is
                // added on the next lines, so this initial assignment does not trigger
                // HandleBGMVolumeChanged.
                bgmSliderComponent.value = Mathf.RoundToInt(GameManager.instance.bgmVolume * 10);
                bgmNumber.text = bgmSliderComponent.value.ToString();
                bgmSliderComponent.onValueChanged.AddListener(HandleBGMVolumeChanged);
            }
            
            // The tag lets SetNavigation in other categories find this slider by CategoryType, the
            // same way this class looks up the Voice and SE sliders.
            bgmSlider.CategoryType = categoryType;
        }

        /// <summary>
        /// 他カテゴリーからのナビゲーションに関する設定
        /// </summary>
        public void SetNavigation()
        {
            // FirstOrDefault yields null when no Voice entry is registered, so that navigation
            // direction is left with no target.
            var voiceSlider = SettingsPresenter.Instance.SelectedSelectables
                .Where(x => x.CategoryType == SettingsCategoryType.Voice).FirstOrDefault()?.targetSelectable;
            
            var seSlider = SettingsPresenter.Instance.SelectedSelectables
                .Where(x => x.CategoryType == SettingsCategoryType.SE).FirstOrDefault()?.targetSelectable;
            
            // Navigation is a struct, so it is copied, edited, and assigned back; editing the
            // property in place would not take effect.
            var bgmSliderNavigation = bgmSlider.targetSelectable.navigation;
            bgmSliderNavigation.mode = Navigation.Mode.Explicit;
            bgmSliderNavigation.selectOnDown = voiceSlider;
            bgmSliderNavigation.selectOnUp = seSlider;
            bgmSlider.targetSelectable.navigation = bgmSliderNavigation;
        }

        /// <summary>
        /// BGMの音量変更に伴う処理
        /// </summary>
        /// <param name="value"></param>
        private void HandleBGMVolumeChanged(float value)
        {
            // This is the inverse of the mapping in Initialize: a slider value of 4 becomes a
            // bgmVolume of 0.4. The label shows the raw slider value, not the 0–1 volume.
            GameManager.instance.bgmVolume = value / 10;
            bgmNumber.text = value.ToString();
            KanKikuchi.AudioManager.BGMManager.Instance.ChangeBaseVolume(GameManager.instance.bgmVolume);
        }

        /// <summary>
        /// This category holds a single selectable, so the array always has one element.
        /// </summary>
        public VenomSelectable[] GetButtonDictionary()
        {
            return new[] { bgmSlider };
        }

        public VenomSelectable GetSelectedSelectable()
        {
            return bgmSlider;
        }
    }
}

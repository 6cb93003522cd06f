/*
 * Binds the voice volume slider the same way as the sound-effect row. Initialize sets a 0–10
 * range, fills it from GameManager.instance.voiceVolume times ten, shows that number, and then
 * listens for changes. Each change saves value/10, updates the label and applies the level through
 * VOICEManager. SetNavigation links up to the BGM row's selected control and down to the
 * DisplayLine row's.
 */
using KanKikuchi.AudioManager;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class VoiceCategory : MonoBehaviour, ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable voiceSlider;

        [SerializeField]
        private TextMeshProUGUI voiceNumber;

        [SerializeField]
        private SettingsCategoryType categoryType;

        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            var slider = voiceSlider.TryGetValue<Slider>();
            if (slider != null)
            {
                slider.minValue = 0;
                slider.maxValue = 10;
                // Example: a voiceVolume of 0.4 gives step 4.
                slider.value = Mathf.RoundToInt(GameManager.instance.voiceVolume*10);
                voiceNumber.text = slider.value.ToString();
                // Subscribed after the initial value is set, so that assignment does not trigger
                // HandleVoiceVolumeChanged.
                slider.onValueChanged.AddListener(HandleVoiceVolumeChanged);
            }
            // Set even when the target is not a Slider.
            voiceSlider.CategoryType = categoryType;
        }


        public void SetNavigation()
        {
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.DisplayLine).FirstOrDefault()?.targetSelectable;
            var afterSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.BGM).FirstOrDefault()?.targetSelectable;

            // Navigation is a struct, so the edited copy is assigned back below.
            var navigation = voiceSlider.targetSelectable.navigation;
            navigation.mode = Navigation.Mode.Explicit;
            navigation.selectOnUp = afterSelectable;
           navigation.selectOnDown = beforeSelectable;;
            voiceSlider.targetSelectable.navigation = navigation;

        }
        private void HandleVoiceVolumeChanged(float value)
        {
            // Step 4 becomes 0.4, the inverse of the scaling in Initialize.
            GameManager.instance.voiceVolume = value / 10f;
            voiceNumber.text = value.ToString();
            VOICEManager.Instance.ChangeBaseVolume(GameManager.instance.voiceVolume);
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return new VenomSelectable[] { voiceSlider}; ;
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // Always the single voice slider.
            return voiceSlider;
        }
    }


}

/*
 * Binds the sound-effect volume slider. Initialize sets a 0–10 range, shows the stored
 * GameManager.instance.seVolume scaled by ten, and listens for changes. Each change stores
 * value/10 back to GameManager, refreshes the number label and applies the volume through
 * SEManager. SetNavigation links only downward, to the BGM row's selected control.
 */
using KanKikuchi.AudioManager;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Venom.Assets.Venom.Scripts
{
    public class SECategory : MonoBehaviour,ISettingsCategory
    {
        [SerializeField]
        private VenomSelectable seSlider;

        [SerializeField]
        private TextMeshProUGUI seNumber;

        [SerializeField]
        private SettingsCategoryType categoryType;

        public SettingsCategoryType CategoryType
        {
            get { return categoryType; }
        }

        public void Initialize()
        {
            var slider = seSlider.TryGetValue<Slider>();
            if (slider != null)
            {
                slider.minValue = 0;
                slider.maxValue = 10;
                // Example: a seVolume of 0.73 gives 7.3, which rounds to step 7.
                slider.value = Mathf.RoundToInt(GameManager.instance.seVolume*10);
                seNumber.text = slider.value.ToString();
                // The listener is added after the initial value is set, so that assignment does
                // not write back to GameManager or SEManager.
                slider.onValueChanged.AddListener(HandleSEVolumeChanged);
            }
            // Runs even when the target is not a Slider, so the category is still set.
            seSlider.CategoryType = categoryType;
        }
        public void SetNavigation()
        {
            var beforeSelectable = SettingsPresenter.Instance.SelectedSelectables.Where(x => x.CategoryType == SettingsCategoryType.BGM).FirstOrDefault()?.targetSelectable;


            // Only selectOnDown is assigned; selectOnUp keeps whatever the navigation already
            // held.
            var navigation = seSlider.targetSelectable.navigation;
            navigation.mode = Navigation.Mode.Explicit;
            navigation.selectOnDown = beforeSelectable;
            seSlider.targetSelectable.navigation = navigation;

        }
        private void HandleSEVolumeChanged(float value)
        {
            // Step 7 becomes 0.7, the inverse of the scaling in Initialize.
            GameManager.instance.seVolume = value / 10f;
            seNumber.text = value.ToString();
            SEManager.Instance.ChangeBaseVolume(GameManager.instance.seVolume);
        }
        public VenomSelectable[] GetButtonDictionary()
        {
            return new VenomSelectable[] { seSlider }; ;
        }

        public VenomSelectable GetSelectedSelectable()
        {
            // The row has a single control, so this always returns the slider.
            return seSlider;
        }
    }


}

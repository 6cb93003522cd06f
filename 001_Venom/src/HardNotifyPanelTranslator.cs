/*
 * Sets the title and description texts of a notification panel to match the game language. This
 * happens once in Start, using GameManager's language, and again on every SettingsChanger language
 * event. The handler stays attached from Start until the object is destroyed, so updates also
 * arrive while the panel is inactive.
 */
using UnityEngine;
using TMPro;
using Venom.Settings;

public class HardNotifyPanelTranslator : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI hardNotifyTitleText;
    [SerializeField]
    private TextMeshProUGUI hardNotifyDescriptionText;

    void Start()
    {
        SettingsChanger.Instance.OnLanguageChanged += UpdateLanguageUI;
        UpdateLanguageUI(GameManager.instance.Language);
    }

    void OnDestroy()
    {
        if (SettingsChanger.Instance != null)
        {
            SettingsChanger.Instance.OnLanguageChanged -= UpdateLanguageUI;
        }
    }

    void UpdateLanguageUI(LanguageType newLanguage)
    {
        // どちらかのテキストがnullの場合は処理を中断
        if (hardNotifyTitleText == null || hardNotifyDescriptionText == null)
        {
            return;
        }

        // Each language writes the same string to both texts; a language outside these cases
        // leaves them unchanged.
        switch (newLanguage)
        {
            case LanguageType.Japanese:
                hardNotifyTitleText.text = "にほんご";
                hardNotifyDescriptionText.text = "にほんご";
                break;
            case LanguageType.English:
                hardNotifyTitleText.text = "English";
                hardNotifyDescriptionText.text = "English";
                break;
            case LanguageType.Chinese_Simplified:
                hardNotifyTitleText.text = "简体中文";
                hardNotifyDescriptionText.text = "简体中文";
                break;
            case LanguageType.Chinese_Traditional:
                hardNotifyTitleText.text = "繁體中文";
                hardNotifyDescriptionText.text = "繁體中文";
                break;
        }
    }
}

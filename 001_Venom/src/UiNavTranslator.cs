/*
 * Fills the settings and cheat navigation labels with text for the current language. Start applies
 * GameManager's language once. While enabled, the component also follows SettingsChanger's
 * language change event, subscribing in OnEnable and removing the handler in OnDisable so a
 * disabled object is not updated.
 */
using UnityEngine;
using TMPro;
using Venom.Settings;

public class UiNavTranslator : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI settingsNavText_Pre;
    [SerializeField]
    private TextMeshProUGUI settingsNavText_Post;
    [SerializeField]
    private TextMeshProUGUI cheatNavText_Pre;
    [SerializeField]
    private TextMeshProUGUI cheatNavText_Post;

    private void Start()
    {
        UpdateLanguageUI(GameManager.instance.Language);
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so SettingsChanger.Instance must already exist when this
        // object is enabled.
        SettingsChanger.Instance.OnLanguageChanged += UpdateLanguageUI;
    }
    private void OnDisable()
    {
        SettingsChanger.Instance.OnLanguageChanged -= UpdateLanguageUI;
    }

    private void UpdateLanguageUI(LanguageType _language)
    {   
        switch (_language)
        {
            case LanguageType.Japanese:
                settingsNavText_Post.text = "で設定";
                // The Japanese phrase needs no text before the key, so this label is emptied and
                // the whole phrase sits in the Post label.
                cheatNavText_Pre.text = "";
                cheatNavText_Post.text = "長押しで\nおたすけUFO便";
                break;
            case LanguageType.English:
                settingsNavText_Post.text = "Settings";
                cheatNavText_Pre.text = "Hold";
                cheatNavText_Post.text = "to summon Helper UFO";
                break;
            case LanguageType.Chinese_Simplified:
                settingsNavText_Post.text = "游戏设置";
                cheatNavText_Pre.text = "长按";
                cheatNavText_Post.text = "键召唤救援UFO";
                break;
            case LanguageType.Chinese_Traditional:
                settingsNavText_Post.text = "遊戲設定";
                cheatNavText_Pre.text = "長按";
                cheatNavText_Post.text = "鍵召喚救援UFO\n運送服務";
                break;
            // Languages without a case leave every label as it was.
            default:
                break;
        }
    }
}

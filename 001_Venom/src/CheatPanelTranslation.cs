/*
 * Fills the texts of a skip confirmation panel in the current game language and keeps them in step
 * with SettingsChanger's language event while the panel is enabled. The handler is attached in
 * OnEnable and removed in OnDisable, so a hidden panel receives no events. The language itself is
 * always read from GameManager, both in Start and on each enable.
 */
using UnityEngine;
using TMPro;
using Venom.Settings;

public class CheatPanelTranslation : MonoBehaviour
{
    [SerializeField]
    TMP_Text headerText;
    [SerializeField]
    TMP_Text descriptionText;
    [SerializeField]
    TMP_Text backButtonText_Pre;
    [SerializeField]
    TMP_Text backButtonText_Post;
    [SerializeField]
    TMP_Text confirmButtonText_Pre;
    [SerializeField]
    TMP_Text confirmButtonText_Post;

    private void Start()
    {
        // Unity calls OnEnable before Start, so on the first activation the language is applied
        // twice; both calls produce the same texts.
        UpdateLanguageUI(GameManager.instance.Language);
    }

    void OnEnable()
    {
        SettingsChanger.Instance.OnLanguageChanged += UpdateLanguageUI;
        // A change made while the panel was hidden was not received, so the current language is
        // applied again.
        UpdateLanguageUI(GameManager.instance.Language);
    }

    void OnDisable()
    {
        SettingsChanger.Instance.OnLanguageChanged -= UpdateLanguageUI;
    }

    /// <summary>
    /// A language not handled by the switch has no default case, so all six texts keep whatever
    /// they showed before.
    /// </summary>
    void UpdateLanguageUI(LanguageType _language)
    {
        switch (_language)
        {
            // The Pre and Post texts are the words before and after a button prompt: Japanese
            // clears Pre and puts the whole phrase in Post, while the other languages split it, as
            // English does with "Press" before and "to Return" after.
            case LanguageType.Japanese:
                headerText.SetText("おたすけUFO便");
                descriptionText.SetText("おたすけUFO便を使うと、\nある程度先の地点までスキップします。\nあきらめてポチっとますか?");
                backButtonText_Pre.SetText("");
                backButtonText_Post.SetText("でもどる");
                confirmButtonText_Pre.SetText("");
                confirmButtonText_Post.SetText("でポチる");
                break;
            case LanguageType.English:
                headerText.SetText("Rescue UFO Delivery");
                descriptionText.SetText("Using the Rescue UFO Delivery \n will skip you forward to a certain place. \n Are you ready to give up and click to use it?");
                backButtonText_Pre.SetText("Press");
                backButtonText_Post.SetText("to Return");
                confirmButtonText_Pre.SetText("Press");
                confirmButtonText_Post.SetText("to Confirm");
                break;
            case LanguageType.Chinese_Simplified:
                headerText.SetText("救援UFO寄送服务");
                descriptionText.SetText("一旦使用救援UFO寄送服务,\n 就会跳转到前方距原地一定距离的地点。\n 确定要放弃挣扎并点击使用吗？");
                backButtonText_Pre.SetText("按");
                backButtonText_Post.SetText("键返回");
                confirmButtonText_Pre.SetText("按");
                confirmButtonText_Post.SetText("键确定");
                break;
            case LanguageType.Chinese_Traditional:
                headerText.SetText("救援UFO運送服務");
                descriptionText.SetText("使用救援UFO運送服務會跳過到前方一段距離的地點。確定要放棄掙扎並點下去嗎？");
                backButtonText_Pre.SetText("按");
                backButtonText_Post.SetText("鍵返回");
                confirmButtonText_Pre.SetText("按");
                confirmButtonText_Post.SetText("鍵確認");
                break;
        }
    }
}

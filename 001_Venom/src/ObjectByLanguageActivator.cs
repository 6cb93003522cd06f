/*
 * Keeps at most one of four language-specific objects active. It matches the language from
 * GameManager at Start and again each time SettingsChanger reports a language change.
 */
using UnityEngine;
using Venom.Settings;

/// <summary> 言語をもとにオブジェクトをアクティブにするスクリプト </summary>
public class ObjectByLanguageActivator : MonoBehaviour
{
    [Header("言語を切り替えます")]
    [SerializeField]
    private LanguageType currentLanguage;

    [SerializeField]
    private GameObject JP_Object;

    [SerializeField]
    private GameObject EN_Object;

    [SerializeField]
    private GameObject CNS_Object;

    [SerializeField]
    private GameObject CNT_Object;

    private void Start()
    {
        // Subscribing and then applying the current language keeps the objects correct both right
        // away and after later changes.
        SettingsChanger.Instance.OnLanguageChanged += UpdateObjectsByLanguage;
        UpdateObjectsByLanguage(GameManager.instance.Language);
    }

    private void OnDestroy()
    {
        // Unsubscribing here stops SettingsChanger from calling into this component after it is
        // destroyed.
        SettingsChanger.Instance.OnLanguageChanged -= UpdateObjectsByLanguage;
    }

    private void UpdateObjectsByLanguage(LanguageType language)
    {
        // All four objects are hidden first, so the previous language's object goes away; a
        // language with no case below leaves every object inactive.
        JP_Object.SetActive(false);
        EN_Object.SetActive(false);
        CNS_Object.SetActive(false);
        CNT_Object.SetActive(false);

        switch (language)
        {
            case LanguageType.Japanese:
                JP_Object.SetActive(true);
                break;
            case LanguageType.English:
                EN_Object.SetActive(true);
                break;
            case LanguageType.Chinese_Simplified:
                CNS_Object.SetActive(true);
                break;
            case LanguageType.Chinese_Traditional:
                CNT_Object.SetActive(true);
                break;
        }
    }
}

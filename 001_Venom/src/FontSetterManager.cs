using TMPro;
using UnityEngine;
using Venom.Settings;

/// <summary>
/// Picks the font for the current language: RanobePop for Japanese and English, the Chinese font
/// for both Chinese languages.
/// </summary>
public class FontSetterManager : MonoBehaviour
{
    public static FontSetterManager Instance { get; private set; }

    [SerializeField]
    private TMP_FontAsset ranobePopFont;
    [SerializeField]
    private TMP_FontAsset youSheYuFeiTeJianKangTiFont;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private FontType GetFontTypeFromCurrentLanguage()
    {
        switch (GameManager.instance.Language)
        {
            case LanguageType.Chinese_Simplified:
            case LanguageType.Chinese_Traditional:
                return FontType.YouSheYuFeiTeJianKangTi;
            default:
                return FontType.RanobePop;
        }
    }

    public TMP_FontAsset GetFontAssetFromCurrentLanguage()
    {
        return GetFontTypeFromCurrentLanguage() == FontType.RanobePop ? ranobePopFont : youSheYuFeiTeJianKangTiFont;
    }

    /// <summary>
    /// The offset is added only for English; other languages keep the default size.
    /// </summary>
    public float GetFontSizeFromCurrentLanguage(int englishFontAddOffset)
    {
        return GameManager.instance.Language == LanguageType.English ? englishFontAddOffset : 0;
    }

    /// <summary>
    /// アクティブなシーンのテキストにフォントを設定し直す
    /// </summary>
    public void SetFontTMP_InActiveScene()
    {
        foreach (var fontSetter in FindObjectsByType<LocalizableFontSetter>(FindObjectsSortMode.None))
        {
            fontSetter.SetFont();
        }
    }
}

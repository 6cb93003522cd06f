/*
 * Gives the TextMeshProUGUI on this object the current language's font asset and a size adjusted
 * by FontSetterManager, on Start and again whenever SetFont is called.
 */
using TMPro;
using UnityEngine;


[DisallowMultipleComponent]
[RequireComponent(typeof(TextMeshProUGUI))]
public class LocalizableFontSetter : MonoBehaviour
{
    TextMeshProUGUI tmp;
    float defaultFontSize;
    [SerializeField] int englishFontAddOffset;

    void Start()
    {
        SetFont();
    }

    public void SetFont()
    {
        tmp = GetComponent<TextMeshProUGUI>();
        if (tmp==null)
        {
            return;
        }
        
        SetFontAsset();
        SetFontSize();
    }


    public void SetFontAsset()
    {
        tmp.font = FontSetterManager.Instance.GetFontAssetFromCurrentLanguage();
    }

    public void SetFontSize()
    {
        // The first size seen is kept as the base, so repeated calls add the language offset to
        // the original size instead of stacking it.
        if (defaultFontSize == 0)
        {
            defaultFontSize = tmp.fontSize;
        }

        tmp.fontSize = defaultFontSize + FontSetterManager.Instance.GetFontSizeFromCurrentLanguage(englishFontAddOffset);
    }
}

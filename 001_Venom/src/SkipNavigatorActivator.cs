/*
 * At Awake, records the starting colors of the first button image and the first background. On
 * request, it shows or hides an assigned skip navigator object, and ignores the request when none
 * is assigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkipNavigatorActivator : MonoBehaviour
{
    [SerializeField]
    private Color hiddenColor = new Color(0f, 0f, 0f, 0f);

    private Color defaultColor;
    private Color backgroundDefaultColor;

    [Header("色を変えるもの")]

    [SerializeField]
    private Image[] buttonImages;

    [SerializeField]
    private Image[] buttonBackgrounds;

    [SerializeField]
    private TextMeshProUGUI[] texts;

    [Header("起動ボタン")]
    [SerializeField]
    private GameObject skipNavigatorObject;

    private void Awake()
    {
        // Both arrays need at least one element, because Awake reads index 0 of each.
        defaultColor = buttonImages[0].color;
        backgroundDefaultColor = buttonBackgrounds[0].color;
    }

    public void SetSkipNavigatorActive(bool isActive)
    {
        if (skipNavigatorObject == null)
        {
            return;
        }

        skipNavigatorObject.SetActive(isActive);
    }
}

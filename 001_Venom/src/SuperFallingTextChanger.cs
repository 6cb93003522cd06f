/*
 * Swaps the big-fall caption image to the sprite for a given index and language.
 */
using UnityEngine;
using UnityEngine.UI;
using Venom.Settings;

public class SuperFallingTextChanger : MonoBehaviour
{
    [SerializeField] Image image;
    [SerializeField] Sprite[] japTextSprites;
    [SerializeField] Sprite[] engTextSprites;
    [SerializeField] Sprite[] kantaiTextSprites;
    [SerializeField] Sprite[] hantaiTextSprites;

    /// <summary>
    /// The index must be valid for the chosen language's array. A language outside the four cases
    /// leaves the current sprite as it is.
    /// </summary>
    public void ChangeImage(int index, LanguageType language)
    {
        switch (language) 
        {
            case LanguageType.Japanese:
                image.sprite = japTextSprites[index];
                break;
            case LanguageType.English:
                image.sprite = engTextSprites[index];
                break;
            case LanguageType.Chinese_Simplified:
                image.sprite = kantaiTextSprites[index];
                break;
            case LanguageType.Chinese_Traditional:
                image.sprite = hantaiTextSprites[index];
                break;
        }
    }
}

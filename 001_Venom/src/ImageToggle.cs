/*
 * UpdateImage replaces the target Image's sprite with the assigned one; repeated calls give the
 * same result.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageToggle : MonoBehaviour
{
    [SerializeField]
    Image imageComponent;

    [SerializeField]
    Sprite image;
    public void UpdateImage()
    {

        if(imageComponent == null)
        {
            return;
        }

        imageComponent.sprite = image;
    }
}

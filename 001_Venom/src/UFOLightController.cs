/*
 * Shows or hides the white and yellow light objects independently; each setter needs its object
 * assigned in the Inspector.
 */
using UnityEngine;

public class UFOLightController : MonoBehaviour
{
    [SerializeField]
    private GameObject whiteLight;

    [SerializeField]
    private GameObject yellowLight;


    public void SetWhiteLightActive(bool isActive)
    {
        whiteLight.SetActive(isActive);
    }


    public void SetYellowLightActive(bool isActive)
    {
        yellowLight.SetActive(isActive);
    }
}

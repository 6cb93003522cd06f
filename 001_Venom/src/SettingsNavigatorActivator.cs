/*
 * Shows or hides the assigned settings navigator UI object, and ignores the request when no object
 * is assigned in the Inspector.
 */
using UnityEngine;

public class SettingsNavigatorActivator : MonoBehaviour
{
    [Header("起動ボタン")]
    [SerializeField]
    private GameObject settingsNavigatorUI;

    public void SetSettingsNavigatorActive(bool isActive)
    {
        if (settingsNavigatorUI == null)
        {
            return;
        }

        settingsNavigatorUI.SetActive(isActive);
    }
}

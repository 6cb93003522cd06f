/*
 * Shows or hides one serialized UI object on request, and does nothing while no object is assigned
 * in the Inspector.
 */
using UnityEngine;

public class CheatNavigatorActivator : MonoBehaviour
{
    [Header("起動ボタン")]
    [SerializeField]
    private GameObject cheatNavigatorUI;

    public void SetCheatNavigatorActive(bool isActive)
    {
        if (cheatNavigatorUI == null)
        {
            return;
        }

        cheatNavigatorUI.SetActive(isActive);
    }
}

/*
 * Tracks whether the player is inside this trigger area and switches a LightSwitcher on entry and
 * off on exit. A cheat flag keeps recording the area state but stops the light from changing.
 */
using UnityEngine;

public class LightDarkener : MonoBehaviour
{
    [SerializeField] private LightSwitcher lightToggle;
    [SerializeField] private bool isInDarkArea = false;
    [SerializeField] private bool isInDarkCheatMode = false;
    public bool IsInDarkArea { get { return isInDarkArea; } }
    public bool IsInDarkCheatMode { set { isInDarkCheatMode = value; } }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player")) return;

        isInDarkArea = true;

        // The area flag above is still updated in cheat mode, so IsInDarkArea stays accurate while
        // the light is left alone.
        if (isInDarkCheatMode) return;

        SetDark(true);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player")) return;

        isInDarkArea = false;

        if (isInDarkCheatMode) return;

        SetDark(false);
    }

    /// <summary>
    /// true calls SwitchOn and false calls SwitchOff on the assigned LightSwitcher; this method
    /// does not change isInDarkArea.
    /// </summary>
    public void SetDark(bool _isDark)
    {
        if (_isDark)
        {
            lightToggle.SwitchOn();
        }
        else
        {
            lightToggle.SwitchOff();
        }
    }
}

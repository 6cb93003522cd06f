/*
 * Forwards two input actions to GameManager.instance.SettingsButtonPressed, and either one opens
 * the same handler. Handlers are attached in Start and removed in OnDestroy, so a destroyed
 * component stays out of the actions' callback lists.
 */
using UnityEngine;
using UnityEngine.InputSystem;
public class InputSettingsButton : MonoBehaviour
{
    [SerializeField]
    private InputActionReference inputActionAsset;
    [SerializeField]
    private InputActionReference settingsButtonAction;
    private void Start()
    {
        inputActionAsset.action.performed += OnSettingsButtonPressed;
        settingsButtonAction.action.performed += OnSettingsButtonPressed;
    }
    private void OnDestroy()
    {
        inputActionAsset.action.performed -= OnSettingsButtonPressed;
        settingsButtonAction.action.performed -= OnSettingsButtonPressed;
    }
    private void OnSettingsButtonPressed(InputAction.CallbackContext context)
    {
        // Only the performed phase reaches GameManager, so started and canceled callbacks are
        // ignored.
        if (context.performed)
        {
            GameManager.instance.SettingsButtonPressed();
        }
    }
}

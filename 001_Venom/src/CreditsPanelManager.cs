/*
 * Opens and closes a credits panel through a fade animator, with one busy flag per direction so a
 * repeated call during a fade returns at once. Opening turns the settings panel off through
 * GameManager and marks the credits panel as shown only after the fade-in finishes. The Esc action
 * closes the panel only while it is shown. Closing notifies the selected VenomSelectable and any
 * onCloseCreditsPanel listeners before fading out, then turns the settings panel back on.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using Venom.Assets.Venom.Scripts;

public class CreditsPanelManager : MonoBehaviour
{
    [SerializeField] SettingsPannelAnimator creditsPannelAnimator;

    [SerializeField] InputActionReference EscButtonAction;
    bool isOpeningCreditsPanel = false;
    bool isClosingCreditsPanel = false;
    bool isShowingCreditsPanel = false;

    public Action onCloseCreditsPanel;

    void Start()
    {
        // Subscribed here and removed in OnDestroy, so the input action never calls into a
        // destroyed component.
        EscButtonAction.action.performed += OnCreditsCloseButtonPressed;
    }
    void OnDestroy()
    {
        EscButtonAction.action.performed -= OnCreditsCloseButtonPressed;
    }

    private void OnCreditsCloseButtonPressed(InputAction.CallbackContext context)
    {
        if (context.performed && isShowingCreditsPanel)
        {
            CloseCreditsPanel().Forget();
        }
    }

    public async UniTask OpenCreditsPanel()
    {
        if (isOpeningCreditsPanel) return;
        isOpeningCreditsPanel = true;
        GameManager.instance.SetAvailableSettingsPanel(false);
        await creditsPannelAnimator.FadeInAsync();
        isOpeningCreditsPanel = false;
        // Set only after the fade-in completes, so an Esc press during the fade-in is ignored.
        isShowingCreditsPanel = true;

    }

    public async UniTask CloseCreditsPanel()
    {
        if (isClosingCreditsPanel) return;
        isClosingCreditsPanel = true;

        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.TryGetComponent<VenomSelectable>(out var choosingUI))
        {
            choosingUI.OnCloseSettings();
        }

        // Listeners run before the fade-out starts, not after it.
        onCloseCreditsPanel?.Invoke();
        await creditsPannelAnimator.FadeOutAsync();
        GameManager.instance.SetAvailableSettingsPanel(true);
        isClosingCreditsPanel = false;
        isShowingCreditsPanel = false;
    }
}

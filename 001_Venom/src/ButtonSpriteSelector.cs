/*
 * Keeps one set of button prompt objects visible to match the input device that
 * InputDeviceDetector reports, and refreshes them on its change event; DualShock4 and DualSense
 * both map to the ps object.
 */
using UnityEngine;

public class ButtonSpriteSelector : MonoBehaviour
{
    [SerializeField]
    Venom.Controller.ControllerType currentController;

    [SerializeField]
    GameObject kb;
    [SerializeField]
    GameObject ps;
    [SerializeField]
    GameObject xbox;
    [SerializeField]
    GameObject ns;

    void Start()
    {
        InputDeviceDetector.Instance.OnChangeDeviceType += UpdateButtonSprites;


        kb.SetActive(false);
        ps.SetActive(false);
        xbox.SetActive(false);
        ns.SetActive(false);
        
        UpdateButtonSprites();
    }

    void OnDestroy()
    {
        // The detector may already be gone during teardown, so the handler is only removed while
        // it still exists.
        if(InputDeviceDetector.Instance != null)
        {
            InputDeviceDetector.Instance.OnChangeDeviceType -= UpdateButtonSprites;
        }
    }
    
    void UpdateButtonSprites()
    {
        currentController = InputDeviceDetector.Instance.CurrentDeviceType;

        // A device type outside these four checks leaves all four objects hidden.
        kb.SetActive(currentController == Venom.Controller.ControllerType.Keyboard);
        ps.SetActive(currentController == Venom.Controller.ControllerType.DualShock4 || currentController == Venom.Controller.ControllerType.DualSense);
        xbox.SetActive(currentController == Venom.Controller.ControllerType.Xbox);
        ns.SetActive(currentController == Venom.Controller.ControllerType.Switch);
    }

}

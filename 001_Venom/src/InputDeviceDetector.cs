using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.DualShock;
using UnityEngine.InputSystem.Switch;
using UnityEngine.InputSystem.XInput;
using Venom.Controller;

/// <summary>
/// Tracks the kind of device the player used last and reports when it changes, so button prompts
/// can follow it.
/// </summary>
public class InputDeviceDetector : MonoBehaviour
{
    public static InputDeviceDetector Instance { get; private set; }

    public event Action OnChangeDeviceType;

    public ControllerType CurrentDeviceType { get; private set; }

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        InputSystem.onActionChange += OnActionChange;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            InputSystem.onActionChange -= OnActionChange;
        }
    }

    private void OnActionChange(object obj, InputActionChange change)
    {
        if (change != InputActionChange.ActionPerformed)
        {
            return;
        }
        InputDevice device = (obj as InputAction)?.activeControl?.device;
        if (device == null)
        {
            return;
        }
        ControllerType deviceType = GetControllerType(device);
        if (deviceType == CurrentDeviceType)
        {
            return;
        }
        CurrentDeviceType = deviceType;
        OnChangeDeviceType?.Invoke();
    }

    /// <summary>
    /// DualSense is checked before DualShock, because the DualSense pad is a kind of DualShock pad.
    /// </summary>
    private static ControllerType GetControllerType(InputDevice device)
    {
        switch (device)
        {
            case XInputController _:
                return ControllerType.Xbox;
            case DualSenseGamepadHID _:
                return ControllerType.DualSense;
            case DualShockGamepad _:
                return ControllerType.DualShock4;
            case SwitchProControllerHID _:
                return ControllerType.Switch;
            case Gamepad _:
                return ControllerType.GenericGamepad;
            default:
                return ControllerType.Keyboard;
        }
    }
}

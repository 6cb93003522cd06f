// The input setup a Unity project keeps in its Input Actions asset: the devices the host can
// press on, and the game's actions with their bindings (keyboard and gamepad).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.DualShock;
using UnityEngine.InputSystem.Switch;
using UnityEngine.InputSystem.XInput;

namespace Host
{
    public static class Controls
    {
        public static InputActionAsset Asset { get; private set; }
        public static readonly Dictionary<string, InputDevice> Devices = new Dictionary<string, InputDevice>();

        /// <summary>Made anew at each boot (the input system is reset with the engine).</summary>
        public static void Create()
        {
            Devices.Clear();
            Devices["kb"] = InputSystem.AddDevice<Keyboard>();
            Devices["pad"] = InputSystem.AddDevice<Gamepad>();
            Devices["xbox"] = InputSystem.AddDevice<XInputController>();
            Devices["ps4"] = InputSystem.AddDevice<DualShockGamepad>();
            Devices["ps5"] = InputSystem.AddDevice<DualSenseGamepadHID>();
            Devices["switch"] = InputSystem.AddDevice<SwitchProControllerHID>();

            Asset = ScriptableObject.CreateInstance<InputActionAsset>();
            Bind("Move", "<Keyboard>/arrows", "<Gamepad>/leftStick");
            Bind("Jump", "<Keyboard>/space", "<Gamepad>/buttonSouth");
            Bind("Cheat", "<Keyboard>/c", "<Gamepad>/buttonNorth");
            Bind("EnterCheat", "<Keyboard>/y", "<Gamepad>/buttonWest");
            Bind("QuitCheat", "<Keyboard>/n", "<Gamepad>/buttonEast");
            Asset.AddAction("Settings").AddBinding("<Keyboard>/escape", interactions: "GlobalPreventMash");
            Bind("SettingsPad", "<Gamepad>/start");
            Bind("Esc", "<Keyboard>/backspace", "<Gamepad>/select");
            // Alt+Enter switches the window mode, so Enter alone skips a line.
            var oneSkip = Asset.AddAction("OneSkip");
            oneSkip.AddCompositeBinding("DisallowIfModifierPressed").With("modifier", "<Keyboard>/alt").With("button", "<Keyboard>/enter");
            oneSkip.AddBinding("<Gamepad>/buttonSouth");
            Bind("AllSkip", "<Keyboard>/s", "<Gamepad>/buttonNorth");
            Bind("AnyButton", "<Keyboard>/enter", "<Keyboard>/s", "<Gamepad>/buttonSouth", "<Gamepad>/buttonNorth");
            Bind("EndRollSkip", "<Keyboard>/s", "<Gamepad>/buttonNorth");
            Bind("EDSkip", "<Keyboard>/enter", "<Gamepad>/buttonSouth");
        }

        static void Bind(string name, params string[] paths)
        {
            var action = Asset.AddAction(name);
            foreach (var path in paths) action.AddBinding(path);
        }

        public static InputAction Action(string name) => Asset.FindAction(name, true);

        public static InputActionReference Reference(string name) => InputActionReference.Create(Action(name));
    }

    /// <summary>
    /// Stands in for Unity's PlayerInput in "Invoke Unity Events" mode: while enabled, it passes the
    /// started, performed and canceled callbacks of its actions to the scene's handlers.
    /// </summary>
    public class PlayerInputEvents : MonoBehaviour
    {
        readonly List<(InputAction action, System.Action<InputAction.CallbackContext> handler)> events =
            new List<(InputAction, System.Action<InputAction.CallbackContext>)>();

        public PlayerInputEvents On(string actionName, System.Action<InputAction.CallbackContext> handler)
        {
            events.Add((Controls.Action(actionName), handler));
            return this;
        }

        void OnEnable()
        {
            foreach (var (action, handler) in events)
            {
                action.started += handler;
                action.performed += handler;
                action.canceled += handler;
            }
        }

        void OnDisable()
        {
            foreach (var (action, handler) in events)
            {
                action.started -= handler;
                action.performed -= handler;
                action.canceled -= handler;
            }
        }
    }
}

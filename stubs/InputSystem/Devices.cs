// Stand-in for the Input System's controls and devices: a device holds controls by name (made on
// first use, e.g. "space", "shift", "buttonSouth", "leftStick"), each with a float or Vector2
// value. Stand-in only: the host sets a control's value (Press, Release, SetValue); the change
// reaches the bound actions at the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputControl
    {
        internal object value = 0f;
        readonly InputDevice owner;

        internal InputControl(string name, InputDevice device)
        {
            this.name = name;
            owner = device;
        }

        public string name { get; internal set; }
        public InputDevice device => owner ?? (InputDevice)this;
        public string path => "/" + device.name + (device == this ? "" : "/" + name);

        internal float magnitude => value is Vector2 v ? v.magnitude : Math.Abs((float)value);

        /// <summary>Stand-in only: presses a button (value 1).</summary>
        public void Press() => InputSystem.Queue(this, 1f);

        /// <summary>Stand-in only: releases a button (value 0).</summary>
        public void Release() => InputSystem.Queue(this, 0f);

        /// <summary>Stand-in only: sets an axis or button value.</summary>
        public void SetValue(float value) => InputSystem.Queue(this, value);

        /// <summary>Stand-in only: sets a stick value.</summary>
        public void SetValue(Vector2 value) => InputSystem.Queue(this, value);

        public override string ToString() => path;
    }

    public static class InputControlExtensions
    {
        const float DefaultButtonPressPoint = 0.5f;

        public static bool IsPressed(this InputControl control, float buttonPressPoint = 0) =>
            control.magnitude >= (buttonPressPoint > 0 ? buttonPressPoint : DefaultButtonPressPoint);
    }

    public class InputDevice : InputControl
    {
        readonly Dictionary<string, InputControl> controls = new Dictionary<string, InputControl>(StringComparer.OrdinalIgnoreCase);

        public InputDevice() : base(null, null)
        {
            name = GetType().Name;
        }

        /// <summary>The control with this name (e.g. "space", "buttonSouth", "leftStick").</summary>
        public InputControl this[string controlName]
        {
            get
            {
                if (!controls.TryGetValue(controlName, out var control))
                    controls[controlName] = control = new InputControl(controlName, this);
                return control;
            }
        }

        /// <summary>Whether a binding path's "&lt;Layout&gt;" names this device's class or one of its bases.</summary>
        internal bool IsLayout(string layout)
        {
            for (var t = GetType(); t != typeof(InputControl); t = t.BaseType)
                if (string.Equals(t.Name, layout, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
    }

    public class Keyboard : InputDevice { }

    public class Gamepad : InputDevice { }
}

namespace UnityEngine.InputSystem.XInput
{
    public class XInputController : Gamepad { }
}

namespace UnityEngine.InputSystem.DualShock
{
    public class DualShockGamepad : Gamepad { }

    public class DualSenseGamepadHID : DualShockGamepad { }
}

namespace UnityEngine.InputSystem.Switch
{
    public class SwitchProControllerHID : Gamepad { }
}

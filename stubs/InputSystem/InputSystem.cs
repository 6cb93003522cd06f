// Stand-in for the Input System's static InputSystem class: the registries of binding composites
// and interactions, the devices, onActionChange, and (stand-in only) the queue of control changes
// the host makes, applied at the next frame before Update as Unity's input update does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// Keeps its registries, devices and actions as plain static lists that Engine.Resetting
    /// clears. Unlike Unity, no composites or interactions come registered, so names such as
    /// "2DVector" or "Hold" must be registered before a binding uses them.
    /// </summary>
    public enum InputActionChange { ActionStarted, ActionPerformed, ActionCanceled }

    public static class InputSystem
    {
        static readonly Dictionary<string, Type> composites = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Type> interactions = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        static readonly List<InputDevice> deviceList = new List<InputDevice>();
        internal static readonly List<InputAction> actions = new List<InputAction>();
        static readonly List<(InputControl control, object value)> pending = new List<(InputControl, object)>();

        static InputSystem() => Engine.Resetting += () =>
        {
            composites.Clear(); interactions.Clear(); deviceList.Clear(); actions.Clear(); pending.Clear();
            onActionChange = null;
        };

        public static event Action<object, InputActionChange> onActionChange;

        /// <summary>The name defaults to the class name without its "Composite" suffix.</summary>
        public static void RegisterBindingComposite<T>(string name = null) =>
            composites[name ?? Suffixless(typeof(T).Name, "Composite")] = typeof(T);

        /// <summary>The name defaults to the class name without its "Interaction" suffix.</summary>
        public static void RegisterInteraction<T>(string name = null) =>
            interactions[name ?? Suffixless(typeof(T).Name, "Interaction")] = typeof(T);

        static string Suffixless(string name, string suffix) =>
            name.EndsWith(suffix) && name.Length > suffix.Length ? name.Substring(0, name.Length - suffix.Length) : name;

        public static T AddDevice<T>(string name = null) where T : InputDevice
        {
            var device = (T)Activator.CreateInstance(typeof(T), true);
            if (name != null) device.name = name;
            deviceList.Add(device);
            return device;
        }

        public static IReadOnlyList<InputDevice> devices => deviceList;

        /// <summary>Stand-in only: the first action with this name that has a binding.</summary>
        public static InputAction FindAction(string actionName) =>
            actions.FirstOrDefault(a => string.Equals(a.name, actionName, StringComparison.OrdinalIgnoreCase));

        internal static void RaiseActionChange(InputAction action, InputActionChange change) => onActionChange?.Invoke(action, change);

        // ---------------------------------------------------------------- control changes

        internal static void Queue(InputControl control, object value)
        {
            if (pending.Count == 0) Engine.updateRunners.Add(Flush);
            pending.Add((control, value));
        }

        static bool Flush()
        {
            var batch = pending.ToArray();
            pending.Clear();
            foreach (var (control, value) in batch)
            {
                control.value = value;
                foreach (var action in actions.ToArray()) action.ControlChanged(control);
            }
            return false;
        }

        // ---------------------------------------------------------------- paths "<Layout>/control"

        internal static bool Matches(string path, InputControl control)
        {
            var (layout, name) = Split(path);
            return control.device.IsLayout(layout) && string.Equals(control.name, name, StringComparison.OrdinalIgnoreCase);
        }

        internal static IEnumerable<InputControl> Resolve(string path)
        {
            var (layout, name) = Split(path);
            return deviceList.Where(d => d.IsLayout(layout)).Select(d => d[name]).ToArray();
        }

        /// <summary>
        /// Only a "&lt;Layout&gt;/control" path split at its first slash is understood. Unity's
        /// wildcards, usages in braces and deeper control paths are not.
        /// </summary>
        static (string layout, string name) Split(string path)
        {
            int slash = path.IndexOf('/');
            return (path.Substring(0, slash).Trim('<', '>'), path.Substring(slash + 1));
        }

        // ---------------------------------------------------------------- "Name(param=value,...)" lists

        internal static InputBindingComposite CreateComposite(string text) =>
            (InputBindingComposite)Create(composites, Regex.Match(text, @"(\w+)\s*(?:\(([^)]*)\))?"), "composite");

        internal static IInputInteraction[] CreateInteractions(string text) =>
            string.IsNullOrEmpty(text) ? new IInputInteraction[0]
            : Regex.Matches(text, @"(\w+)\s*(?:\(([^)]*)\))?").Select(m => (IInputInteraction)Create(interactions, m, "interaction")).ToArray();

        static object Create(Dictionary<string, Type> registry, Match m, string kind)
        {
            if (!registry.TryGetValue(m.Groups[1].Value, out var type))
                throw new InvalidOperationException($"No {kind} named '{m.Groups[1].Value}' is registered");
            object instance = Activator.CreateInstance(type);
            foreach (var pair in m.Groups[2].Value.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Split('=');
                var field = type.GetField(kv[0].Trim(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                field.SetValue(instance, Convert.ChangeType(kv[1].Trim(), field.FieldType, CultureInfo.InvariantCulture));
            }
            return instance;
        }
    }
}

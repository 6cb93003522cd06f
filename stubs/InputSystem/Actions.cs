// Stand-in for the Input System's actions: InputAction with its bindings and phases (started,
// performed, canceled callbacks), CallbackContext, InputActionReference and InputActionAsset.
// Without an interaction, an action starts and performs when a bound control actuates, performs
// again on each change of value, and cancels at zero; with several bindings the most actuated one
// drives it. With interactions on the binding, they decide the phases. A composite binding reads
// its value through the registered composite class.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// Imitates the Input System's actions for the host's show, but here an action needs no Enable.
    /// It starts in Waiting, whereas a new Unity action is Disabled until enabled. It reacts to
    /// control changes as soon as it has a binding.
    /// </summary>
    public enum InputActionPhase { Disabled, Waiting, Started, Performed, Canceled }

    public sealed class InputAction
    {
        internal readonly List<Binding> bindings = new List<Binding>();
        object actionValue = 0f;

        public InputAction(string name = null) { this.name = name; }

        public string name { get; }
        public InputActionPhase phase { get; private set; } = InputActionPhase.Waiting;

        /// <summary>The control that drove the last phase change.</summary>
        public InputControl activeControl { get; private set; }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public override string ToString() => name;

        // ---------------------------------------------------------------- stand-in only: host helpers

        /// <summary>Stand-in only: presses the action's control on the device (see BoundControl).</summary>
        public void Press(InputDevice device = null) => BoundControl(device).Press();

        /// <summary>Stand-in only: releases the action's control on the device (see BoundControl).</summary>
        public void Release(InputDevice device = null) => BoundControl(device).Release();

        /// <summary>Stand-in only: sets the action's stick on the device (see BoundControl).</summary>
        public void SetValue(Vector2 value, InputDevice device = null) => BoundControl(device).SetValue(value);

        /// <summary>
        /// Stand-in only: the control of the first plain binding found on the device (any added device
        /// if null), else the last part (the button of a modifier composite) of the first composite.
        /// </summary>
        public InputControl BoundControl(InputDevice device = null)
        {
            foreach (var b in bindings.OrderBy(b => b.composite != null))
            {
                string path = b.composite == null ? b.path : b.parts[b.parts.Count - 1].path;
                var control = InputSystem.Resolve(path).FirstOrDefault(c => device == null || c.device == device);
                if (control != null) return control;
            }
            throw new InvalidOperationException($"Action '{name}' has no binding on {(device == null ? "any added device" : device.name)}");
        }

        // ---------------------------------------------------------------- processing

        internal void Add(Binding binding)
        {
            bindings.Add(binding);
            if (!InputSystem.actions.Contains(this)) InputSystem.actions.Add(this);
        }

        internal void ControlChanged(InputControl control)
        {
            foreach (var b in bindings.Where(b => b.Uses(control)).ToArray())
            {
                b.Evaluate(control);
                if (b.interactions.Length > 0)
                {
                    foreach (var interaction in b.interactions)
                    {
                        var context = new InputInteractionContext(this, b, interaction, control);
                        interaction.Process(ref context);
                    }
                    continue;
                }
                var driver = b;
                foreach (var other in bindings)
                    if (other.interactions.Length == 0 && other.magnitude > driver.magnitude) driver = other;
                bool inProgress = phase == InputActionPhase.Started || phase == InputActionPhase.Performed;
                bool changed = !Equals(driver.value, actionValue);
                actionValue = driver.value;
                if (driver.magnitude > 0)
                {
                    if (!inProgress) Raise(InputActionPhase.Started, driver.control);
                    if (!inProgress || changed) Raise(InputActionPhase.Performed, driver.control);
                }
                else if (inProgress)
                {
                    Raise(InputActionPhase.Canceled, driver.control);
                    phase = InputActionPhase.Waiting;
                }
            }
        }

        internal void InteractionPhase(InputActionPhase newPhase, Binding binding, IInputInteraction interaction, InputControl control)
        {
            actionValue = binding.value;
            Raise(newPhase, control);
            if (newPhase == InputActionPhase.Started) return;
            phase = InputActionPhase.Waiting;
            interaction.Reset();
        }

        void Raise(InputActionPhase newPhase, InputControl control)
        {
            phase = newPhase;
            activeControl = control;
            var context = new CallbackContext(this, newPhase, actionValue, control);
            if (newPhase == InputActionPhase.Started) Call(InputActionChange.ActionStarted, started, context);
            else if (newPhase == InputActionPhase.Performed) Call(InputActionChange.ActionPerformed, performed, context);
            else Call(InputActionChange.ActionCanceled, canceled, context);
        }

        void Call(InputActionChange change, Action<CallbackContext> handlers, CallbackContext context)
        {
            try { InputSystem.RaiseActionChange(this, change); }
            catch (Exception e) { Debug.LogException(e); }
            if (handlers == null) return;
            foreach (Action<CallbackContext> handler in handlers.GetInvocationList())
            {
                try { handler(context); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        public struct CallbackContext
        {
            readonly object value;

            internal CallbackContext(InputAction action, InputActionPhase phase, object value, InputControl control)
            {
                this.action = action;
                this.phase = phase;
                this.value = value;
                this.control = control;
            }

            public InputAction action { get; }
            public InputActionPhase phase { get; }
            public InputControl control { get; }
            public bool started => phase == InputActionPhase.Started;
            public bool performed => phase == InputActionPhase.Performed;
            public bool canceled => phase == InputActionPhase.Canceled;

            /// <summary>
            /// Returns default when the stored value is not a TValue, so reading a Vector2 action
            /// as float gives 0. Unity throws InvalidOperationException on such a type mismatch
            /// instead.
            /// </summary>
            public TValue ReadValue<TValue>() where TValue : struct => value is TValue v ? v : default;
        }

        /// <summary>A path binding, or a composite with its parts; the interactions on it.</summary>
        internal sealed class Binding
        {
            internal string path;
            internal string composite;
            internal string interactionsText;
            internal readonly List<(string part, string path)> parts = new List<(string, string)>();
            IInputInteraction[] interactionList;
            InputBindingComposite compositeObject;
            internal object value = 0f;
            internal float magnitude;
            internal InputControl control;

            internal IInputInteraction[] interactions => interactionList ??= InputSystem.CreateInteractions(interactionsText);

            string[] PartNames => parts.Select(p => p.part).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

            internal bool Uses(InputControl c) =>
                composite == null ? InputSystem.Matches(path, c) : parts.Any(p => InputSystem.Matches(p.path, c));

            internal void Evaluate(InputControl changed)
            {
                control = changed;
                if (composite == null)
                {
                    value = changed.value;
                    magnitude = changed.magnitude;
                    return;
                }
                if (compositeObject == null)
                {
                    compositeObject = InputSystem.CreateComposite(composite);
                    var names = PartNames;
                    for (int i = 0; i < names.Length; i++)
                        compositeObject.GetType().GetField(names[i], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance
                            | System.Reflection.BindingFlags.IgnoreCase)?.SetValue(compositeObject, i + 1);
                }
                var context = new InputBindingCompositeContext(this);
                value = compositeObject.ReadValueAsObject(ref context);
                magnitude = compositeObject.EvaluateMagnitude(ref context);
                if (magnitude < 0) magnitude = value is Vector2 v ? v.magnitude : Math.Abs(Convert.ToSingle(value));
            }

            /// <summary>The controls bound to the part with this number (1-based, in order of first appearance).</summary>
            internal IEnumerable<InputControl> PartControls(int partNumber)
            {
                var names = PartNames;
                if (partNumber < 1 || partNumber > names.Length) return Enumerable.Empty<InputControl>();
                return parts.Where(p => string.Equals(p.part, names[partNumber - 1], StringComparison.OrdinalIgnoreCase))
                    .SelectMany(p => InputSystem.Resolve(p.path));
            }
        }
    }

    public static class InputActionSetupExtensions
    {
        /// <summary>Binds a control path, e.g. "&lt;Keyboard&gt;/space", with optional interactions, e.g. "GlobalPreventMash".</summary>
        public static void AddBinding(this InputAction action, string path, string interactions = null) =>
            action.Add(new InputAction.Binding { path = path, interactionsText = interactions });

        /// <summary>Adds a composite binding by its registered name; its parts follow with With(part, path).</summary>
        public static CompositeSyntax AddCompositeBinding(this InputAction action, string composite, string interactions = null)
        {
            var binding = new InputAction.Binding { composite = composite, interactionsText = interactions };
            action.Add(binding);
            return new CompositeSyntax(binding);
        }

        public struct CompositeSyntax
        {
            readonly InputAction.Binding binding;

            internal CompositeSyntax(InputAction.Binding binding) { this.binding = binding; }

            /// <summary>
            /// Takes only the part name and path; Unity's With also accepts binding groups and
            /// processors.
            /// </summary>
            public CompositeSyntax With(string name, string binding)
            {
                this.binding.parts.Add((name, binding));
                return this;
            }
        }
    }

    public class InputActionReference : ScriptableObject
    {
        [NonSerialized] InputAction m_Action;

        public InputAction action => m_Action;

        public static InputActionReference Create(InputAction action)
        {
            var reference = CreateInstance<InputActionReference>();
            reference.m_Action = action;
            reference.name = action?.name;
            return reference;
        }
    }

    public class InputActionAsset : ScriptableObject
    {
        [NonSerialized] readonly List<InputAction> actions = new List<InputAction>();

        /// <summary>Stand-in only: adds a new action to the asset (Unity adds actions through action maps).</summary>
        public InputAction AddAction(string name)
        {
            var action = new InputAction(name);
            actions.Add(action);
            return action;
        }

        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            // Compares only the plain action name, ignoring case. Unity also accepts "map/action"
            // and an action ID here, and both of those give null in this stub.
            var found = actions.FirstOrDefault(a => string.Equals(a.name, actionNameOrId, StringComparison.OrdinalIgnoreCase));
            if (found == null && throwIfNotFound) throw new ArgumentException($"No action '{actionNameOrId}' in asset '{name}'", nameof(actionNameOrId));
            return found;
        }
    }
}

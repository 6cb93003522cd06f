// Stand-in for the Input System's extension points: binding composites (a composite class reads
// its value from the controls bound to its parts; its int part fields hold the part numbers) and
// interactions (Process is called on each change of a bound control and decides the action's
// phases through Started/Performed/Canceled).
using System.Linq;

namespace UnityEngine.InputSystem
{
    public abstract class InputBindingComposite
    {
        /// <summary>A negative result means "not supported": the magnitude is taken from the value.</summary>
        public virtual float EvaluateMagnitude(ref InputBindingCompositeContext context) => -1f;

        internal abstract object ReadValueAsObject(ref InputBindingCompositeContext context);
    }

    public abstract class InputBindingComposite<TValue> : InputBindingComposite where TValue : struct
    {
        public abstract TValue ReadValue(ref InputBindingCompositeContext context);

        internal override object ReadValueAsObject(ref InputBindingCompositeContext context) => ReadValue(ref context);
    }

    public struct InputBindingCompositeContext
    {
        readonly InputAction.Binding binding;

        internal InputBindingCompositeContext(InputAction.Binding binding) { this.binding = binding; }

        /// <summary>The value of the part's most actuated control.</summary>
        public TValue ReadValue<TValue>(int partNumber) where TValue : struct
        {
            var control = binding.PartControls(partNumber).OrderByDescending(c => c.magnitude).FirstOrDefault();
            return control?.value is TValue value ? value : default;
        }

        public bool ReadValueAsButton(int partNumber) => binding.PartControls(partNumber).Any(c => c.IsPressed());
    }

    public interface IInputInteraction
    {
        void Process(ref InputInteractionContext context);
        void Reset();
    }

    public struct InputInteractionContext
    {
        readonly InputAction.Binding binding;
        readonly IInputInteraction interaction;

        internal InputInteractionContext(InputAction action, InputAction.Binding binding, IInputInteraction interaction, InputControl control)
        {
            this.action = action;
            this.binding = binding;
            this.interaction = interaction;
            this.control = control;
        }

        public InputAction action { get; }
        public InputControl control { get; }

        /// <summary>Game time of the change, in seconds.</summary>
        public double time => Time.time;

        public void Started() => action.InteractionPhase(InputActionPhase.Started, binding, interaction, control);
        public void Performed() => action.InteractionPhase(InputActionPhase.Performed, binding, interaction, control);
        public void Canceled() => action.InteractionPhase(InputActionPhase.Canceled, binding, interaction, control);
    }
}

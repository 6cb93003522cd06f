/*
 * Defines an Input System composite binding that passes a button's value through unless a modifier
 * button is held, in which case it reports zero. It registers itself before the first scene loads.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Layouts;
using UnityEngine.InputSystem.Utilities;

[DisplayStringFormat("{button} [Disallowed by {modifier}]")]
public class DisallowIfModifierPressedComposite : InputBindingComposite<float>
{
    [InputControl(layout = "Button")] public int modifier;
    [InputControl(layout = "Button")] public int button;

    public override float ReadValue(ref InputBindingCompositeContext context)
    {
        // A held modifier suppresses the button even when the button is fully pressed, so the
        // result is 0 rather than 1.
        if (context.ReadValueAsButton(modifier))
            return 0f;

        return context.ReadValue<float>(button);
    }

    /// <summary>
    /// Magnitude equals the read value, so a blocked press also has zero magnitude in actuation
    /// checks.
    /// </summary>
    public override float EvaluateMagnitude(ref InputBindingCompositeContext context) => ReadValue(ref context);



    /// <summary>
    /// Registration runs before the first scene loads, ahead of scene objects that may use bindings
    /// referring to this composite.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void Init()
    {
        InputSystem.RegisterBindingComposite<DisallowIfModifierPressedComposite>();
    }
}

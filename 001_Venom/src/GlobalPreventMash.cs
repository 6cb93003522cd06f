/*
 * An Input System interaction that lets an action fire at most once per cooldown window and
 * cancels inputs that arrive inside the window. Last-fire times are kept in a static table keyed
 * by action name.
 */
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Layouts;
using UnityEngine;

[Serializable, InputControlLayout]
public class GlobalPreventMash : IInputInteraction
{
    public float cooldown = 0.7f;

    /// <summary>
    /// This is static, so every instance shares it, and actions with the same name share one entry.
    /// </summary>
    static Dictionary<string, double> lastUsedTimeByAction
    = new Dictionary<string, double>();

    public static string interactionName = "GlobalPreventMash";

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void Init() => InputSystem.RegisterInteraction<GlobalPreventMash>(interactionName);

    public void Process(ref InputInteractionContext context)
    {
        string actionName = context.action.name;
        double now = context.time;
        

        double last;
        if (!lastUsedTimeByAction.TryGetValue(actionName, out last))
        {
            // With last at -1, now - last is at least 1 for any non-negative time, so a first
            // press always clears the default 0.7 s cooldown.
            last = -1;
        }

        // With cooldown 0.7 and a fire at 2.0, an input at 2.5 gives 0.5 and is canceled, while
        // one at 2.7 gives 0.7 and may fire.
        if (now - last >= cooldown)
        {
            if(context.control.IsPressed())
            {
                // Time is recorded only on a press, so a release after the window does not restart
                // it.
                lastUsedTimeByAction[actionName] = now;
                context.Started();
                context.Performed();
            }
        }else
        {
            context.Canceled();
        }
    }

    public void Reset()
    {
    }
}

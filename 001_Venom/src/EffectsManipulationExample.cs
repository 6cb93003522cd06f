/*
 * Turns on the LimitlessGlitch1 override in an assigned Volume profile, then at every physics step
 * sets its bMultiplier to a random value between -2 and 2.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class EffectsManipulationExample : MonoBehaviour
{
    public Volume volume;

    private LimitlessGlitch1 m_Glitch;

    void Start()
    {
        if (volume == null)
        {
            return;
        }
        else
        {
            // TryGet leaves m_Glitch null when the profile has no such override, and FixedUpdate
            // checks for that on each step.
            volume.profile.TryGet(out m_Glitch);

            if (m_Glitch is null)
            {
                Debug.Log("Add Glitch1 effect to your Volume component to make Manipulation Example work");
            }
            else
            {
                m_Glitch.active = true;
            }
        }
    }

    void FixedUpdate()
    {
        if (volume == null)
        {
            return;
        }

        if (m_Glitch is null)
        {
            return;
        }

        m_Glitch.bMultiplier.value = Random.Range(-2.0f, 2.0f);
    }
}

/*
 * Drives a settings entry's look: it plays either the selected or the disabled Lean transition,
 * and it dims or restores a category icon through its alpha.
 */
using Lean.Transition;
using UnityEngine;
using UnityEngine.UI;

public class SettingsSelectableAnimation : MonoBehaviour
{
    /// <summary>
    /// The getter creates a LeanPlayer when the serialized field is null, so callers always get an
    /// object they can call Begin on.
    /// </summary>
    public LeanPlayer SelectedTransitions
    {
        get
        {
            if (selectedTransitions == null)
            {
                selectedTransitions = new LeanPlayer();
            }
            return selectedTransitions;
        }
    }
    [SerializeField]
    private LeanPlayer selectedTransitions;

    public LeanPlayer DisabledTransitions
    {
        get
        {
            if (disabledTransitions == null)
            {
                disabledTransitions = new LeanPlayer();
            }
            return disabledTransitions;
        }
    }
    [SerializeField]
    private LeanPlayer disabledTransitions;

    [SerializeField]
    private Graphic categoryIcon;
    
    public void PlayTransition(bool isSelected)
    {
        if (SelectedTransitions == null && DisabledTransitions == null) return;
        if (isSelected)
        {
            SelectedTransitions.Begin();
        }
        else
        {
            DisabledTransitions.Begin();
        }
    }

    public void FocusCategory(bool isSelected)
    {
        if (categoryIcon != null)
        {
            // Color is a struct, so the copy has to be assigned back to categoryIcon.color for the
            // change to show. Selected gives an alpha of 1 and unselected gives 0.3, while RGB
            // stays the same.
            Color color = categoryIcon.color;
            if (isSelected)
            {
                color.a = 1;
                categoryIcon.color = color;
            }
            else
            {
                color.a = 0.3f;
                categoryIcon.color = color;
            }
        }
    }
}

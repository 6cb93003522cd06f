/*
 * Plays the settings panel's enter or exit transition and lets callers await a fixed delay of
 * enterDuration or exitDuration rather than the transition itself.
 */
using Cysharp.Threading.Tasks;
using Lean.Transition;
using UnityEngine;
using System;

public class SettingsPannelAnimator : MonoBehaviour
{   
    [SerializeField]
    private LeanPlayer enterTransitions;
    [SerializeField]
    private LeanPlayer exitTransitions;
    [SerializeField]
    private float enterDuration = 0.5f;
    [SerializeField]
    private float exitDuration = 0.5f;

    public async UniTask FadeInAsync()
    {
        enterTransitions.Begin();
        // The duration in seconds is converted to milliseconds and truncated, so 0.5 gives 500.
        await UniTask.Delay((int)(enterDuration * 1000));
    }


    public async UniTask FadeOutAsync()
    {
        exitTransitions.Begin();
        await UniTask.Delay((int)(exitDuration * 1000));
    }
}

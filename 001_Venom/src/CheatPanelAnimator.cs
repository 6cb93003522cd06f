/*
 * Starts the enter or exit LeanPlayer transitions and returns a task that finishes after a fixed
 * delay, without waiting on the transition itself.
 */
using System.Security.Cryptography;
using Cysharp.Threading.Tasks;
using Lean.Transition;
using UnityEngine;
using UnityEngine.InputSystem.XInput;

public class CheatPanelAnimator : MonoBehaviour
{
    [SerializeField] private LeanPlayer enterTransitions;
    [SerializeField] private LeanPlayer exitTransitions;
    [SerializeField] private float enterDuration = 0.5f; // Transitionの実行時間
    [SerializeField] private float exitDuration = 0.5f; // Transitionの実行時間

    /// <summary>
    /// フェードイン
    /// </summary>
    public async UniTask FadeInAsync()
    {
        enterTransitions.Begin();
        // The duration is in seconds and converted to milliseconds; 0.5 gives a 500 ms wait.
        await UniTask.Delay((int)(enterDuration * 1000));
    }

    public async UniTask FadeOutAsync()
    {
        exitTransitions.Begin();
        await UniTask.Delay((int)(exitDuration * 1000));
    }
}

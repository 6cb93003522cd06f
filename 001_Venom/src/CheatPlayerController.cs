/*
 * Gates a hold-to-activate cheat mode for the player. OnCheatButton starts or stops the progress
 * bar only when hard mode, the stage prohibition, the activation flag and the UI flag all allow
 * it. When the bar reports completion, StartCheatMode raises onEnableCheatUI with this transform
 * and then resets the bar. ControlAllowActivation keeps the activation flag and the scene's
 * CheatNavigatorActivator objects in step, and Start turns both off until EnableCheatActivate is
 * called.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;

public class CheatPlayerController : MonoBehaviour
{
    private Rigidbody2D rb;

    [Header("長押し操作関連")]
    [SerializeField]
    private ProgressBar progressBar;
    [SerializeField]
    private bool allowCheatModeActivation = true;
    public bool AllowCheatModeActivation
    {
        set => allowCheatModeActivation = value;
    }
    [Header("チートモード")]
    private bool isProhibitCheatModeOnStage;

    [Header("静止判定関連")]
    [SerializeField]
    private float quietMagnitudeValue = 1.5f;
    [SerializeField]
    private float quietTime = 5f;

    public bool IsHardMode { get; set; }

    [Header("チート誘導UI関連")]
    private CheatNavigatorActivator[] cheatNavActivators;
    private bool canEnableCheatUI;
    public Action<Transform> onEnableCheatUI;

    public void OnCheatButton(InputAction.CallbackContext context)
    {
        if (IsHardMode)
        {
            return;
        }
        if (isProhibitCheatModeOnStage)
        {
            return;
        }
        if (!allowCheatModeActivation)
        {
            return;
        }
        if (!canEnableCheatUI)
        {
            return;
        }

        // A performed press starts the bar and a cancel stops it, so releasing early abandons the
        // hold. Completion arrives through the onCompleteProgress subscription made in Start.
        if (context.performed)
        {
            Debug.Log("CheatButtonPressed");
            progressBar.StartProgress();
        }
        if (context.canceled)
        {
            progressBar.StopProgress();
        }
    }


    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        progressBar.onCompleteProgress += StartCheatMode;
        ControlAllowActivation(false);
    }

    public void EnableCheatActivate(bool isEnable)
    {
        // canEnableCheatUI is set even in hard mode or under the stage prohibition. In those cases
        // ControlAllowActivation leaves the activation flag and the navigators unchanged.
        canEnableCheatUI = isEnable;
        ControlAllowActivation(isEnable);
    }

    private async void StartCheatMode()
    {
        // CheatmodeUIの表示
        onEnableCheatUI?.Invoke(this.transform);
        await UniTask.Delay(100);
        progressBar.ResetProgress();
    }

    public void ControlAllowActivation(bool isActive)
    {
        if (IsHardMode)
        {
            return;
        }
        if (isProhibitCheatModeOnStage)
        {
            return;
        }
        allowCheatModeActivation = isActive;
        // The activators are searched for again on every call, unsorted, so ones created after
        // Start are included.
        cheatNavActivators = FindObjectsByType<CheatNavigatorActivator>(FindObjectsSortMode.None);
        foreach (var cNavActivator in cheatNavActivators)
        {
            cNavActivator.SetCheatNavigatorActive(isActive);
        }
    }

    public void ProhibitCheatModeOnStage()
    {
        // This must run before the flag is set, because ControlAllowActivation returns early once
        // isProhibitCheatModeOnStage is true and would leave activation and the navigators on.
        ControlAllowActivation(false);
        isProhibitCheatModeOnStage = true;
    }

    public void CancelProhibitCheatModeOnStage()
    {
        // Lifting the prohibition does not turn activation back on; a later EnableCheatActivate or
        // ControlAllowActivation(true) call does that.
        isProhibitCheatModeOnStage = false;
    }
}

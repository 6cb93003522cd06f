/*
 * Runs the open and close sequence of a panel. FadeInAsync disables the settings panel, marks the
 * panel open in GameManager, selects the given button and plays the enter transitions.
 * FadeOutAsync, started by the exit button, plays the exit transitions, notifies listeners and
 * restores both GameManager flags. IsShowingNewGamePanel is true only from the end of the enter
 * wait until fade out begins.
 */
using System;
using Cysharp.Threading.Tasks;
using Lean.Gui;
using Lean.Transition;
using UnityEngine;
using UnityEngine.EventSystems;

public class NewGamePanelManager : MonoBehaviour
{
    [Header("終了に使うLeanButton")]
    [SerializeField]
    private LeanButton ExitButton;

    [Header("遷移列")]
    [SerializeField]
    private LeanPlayer enterTransitions;

    [SerializeField]
    private LeanPlayer exitTransitions;

    [Header("デフォルト選択ボタン")]
    [SerializeField]
    private LeanButton initialButton;
    private LeanButton startButton;

    [Header("アニメーション")]
    [SerializeField]
    private float enterDuration = 0.5f;

    [SerializeField]
    private float exitDuration = 0.5f;

    public Action onClosedNewGamePanel;

    private bool isShowingNewGamePanel = false;
    public bool IsShowingNewGamePanel => isShowingNewGamePanel;

    private void Start()
    {
        ExitButton.OnClick.AddListener(() =>
        {
           // Forget discards the task, so the click handler returns at once and the close sequence
           // runs on its own.
           FadeOutAsync().Forget();
        });
    }

    public async UniTask FadeInAsync(LeanButton _button)
    {
        Debug.Log("NewGamePanel FadeInAsync");

        // 初期化処理
        GameManager.instance.SetAvailableSettingsPanel(false);
        GameManager.instance.IsOpeningNewGamePanel = true;
        startButton = _button;

        // 渡されたボタンを選択状態にする
        EventSystem.current.SetSelectedGameObject(_button.gameObject);

        // ここからアニメーション
        enterTransitions.Begin();
        // The wait comes from enterDuration, not from the transitions themselves; for example, 0.5
        // seconds becomes a 500 ms delay.
        await UniTask.Delay((int)(enterDuration * 1000f));

        isShowingNewGamePanel = true;
    }

    public async UniTask FadeOutAsync()
    {
        // This flag is cleared before the exit animation, so readers see the panel as closed as
        // soon as closing starts.
        isShowingNewGamePanel = false;
        exitTransitions.Begin();
        await UniTask.Delay((int)(exitDuration * 1000f));
        // Listeners run after the exit wait but before the GameManager flags are restored.
        onClosedNewGamePanel?.Invoke();

        // 変数のリセット
        GameManager.instance.SetAvailableSettingsPanel(true);
        GameManager.instance.IsOpeningNewGamePanel = false;
    }

    /// <summary> 最初に選択するボタンを設定する </summary>
    public void SetInitialSelectable()
    {
        if(initialButton != null)
        {
            EventSystem.current.SetSelectedGameObject(initialButton.gameObject);
        }
    }
}

/*
 * When an object carrying PlayerManager enters this trigger, blocks and closes the settings panel,
 * raises onFailedAction and unlocks the fall achievement only the first time, tracked by a
 * GameManager flag.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Venom.Achievement; // 名前空間

public class FailedHandler : MonoBehaviour
{
    public Action onFailedAction;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<PlayerManager>() == null) return;

        GameManager.instance.SetAvailableSettingsPanel(false);
        // Closing runs without being awaited, so the failure event fires straight away.
        GameManager.instance.CloseSettingsToTransition().Forget();

        // 失敗時のイベント呼び出し
        onFailedAction?.Invoke();

        // 実績を解除（一度のみ）
        if (!GameManager.instance.HasFallenOverStage) {
            GameManager.instance.HasFallenOverStage = true;
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.FALLEN_OVER_STAGE);
        }

    }
}

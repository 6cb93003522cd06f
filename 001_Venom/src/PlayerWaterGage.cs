/*
 * Keeps the player's water gauge between 0 and 1. Every write goes through WaterGageValue, which
 * clamps it, reports it to onWaterGageChanged and shows the view's X mark at zero. Three routines
 * change the gauge: a delayed quick refill to full, a balloon refill capped per balloon, and a
 * per-frame drain. The balloon and drain loops each restart by cancelling their own
 * CancellationTokenSource. Refill starts can spawn a recover effect and raise a recover counter
 * that is synced to the achievement stats.
 */
using Cysharp.Threading.Tasks;
using System.Threading;
using UnityEngine;
using Venom.Achievement;

public class PlayerWaterGage : MonoBehaviour
{
    /// <summary>
    /// Starts full; the WaterGageValue setter keeps it within 0 to 1.
    /// </summary>
    float waterGageValue = 1.0f;
    /// <summary>
    /// Milliseconds after a rise-triggered spawn during which another rise skips the spawn and the
    /// count.
    /// </summary>
    int waterRecoverWaitDuration = 2000;
    [SerializeField] float jumpFuelRecoverValue = 0.08f;
    [SerializeField] int waitRecoverStartMiliseconds = 300;

    /// <summary>
    /// 回復速度
    /// </summary>
    float increaseSpeed = 0.5f;


    /// <summary>
    /// 注視球の時の減少速度
    /// </summary>
    [SerializeField] float decreaseSpeed = 0.1f;
    /// <summary>
    /// Amount added by the current balloon so far, compared with recoverRate to cap that balloon's
    /// refill.
    /// </summary>
    float recoverGageValue = 0.0f;
    bool nowWaitWaterRecoverSpawn;
    /// <summary>
    /// When true, VolumeofWaterRises leaves its refill loop at once and sets the gauge straight to
    /// full.
    /// </summary>
    bool isUp;
    private CancellationTokenSource ballon_cts;
    private CancellationTokenSource _death_cts;
    private CancellationTokenSource decrease_cts;
    public int TotalWaterRecoverCounts { get => totalWaterRecoverCounts; set => totalWaterRecoverCounts = value; }
    public float WaterGageValue
    {
        get
        {
            return waterGageValue;
        }
        set
        {
            // ゲージ量変更時のイベント
            onWaterGageChanged?.Invoke(Mathf.Clamp(value, 0.0f, 1.0f));
            // 0から1の間でクランプ
            waterGageValue = Mathf.Clamp(value, 0.0f, 1.0f);
            // This runs after the field is stored, so the X mark follows the new clamped value;
            // the event above fires before the store, so its handlers still read the old value.
            CheckXMark();
        }
    }
    public System.Action<float> onWaterGageChanged;
    public CancellationTokenSource _Death_cts { get => _death_cts; set => _death_cts = value; }

    [SerializeField]
    WaterRecoverSpawner waterRecoverSpawner;

    [SerializeField]
    int totalWaterRecoverCounts;

    [SerializeField]
    WaterGageView waterGageView;
    /// <summary>
    /// 水位っぽいものが上がる。ゲージの大きさは水位に関係ない
    /// </summary>
    public async void VolumeofWaterRises()
    {
        await UniTask.Delay(waitRecoverStartMiliseconds);
        float downBorder = 0.95f;
        // The spawn and count happen only below 0.95 and outside the cooldown; a rise at 0.97
        // refills without them.
        if (!nowWaitWaterRecoverSpawn && WaterGageValue < downBorder)
        {
            CountGageRecovers();
            waterRecoverSpawner.WaterRecoverSpawn();
            WaitWaterRecoverSpawn().Forget();
        }
        // Steps every 10 ms; with 0.08 an empty gauge takes 13 steps (0.96, then 1.04 clamped to
        // 1).
        while (WaterGageValue < 1.0f)
        {
            if (isUp)
                break;
            await UniTask.Delay(10);

            WaterGageValue += jumpFuelRecoverValue;
        }
        // Also reached when isUp breaks out early, so the gauge always ends full.
        WaterGageValue = 1.0f;
    }

    private async UniTaskVoid WaitWaterRecoverSpawn()
    {
        // Acts as a cooldown flag read by VolumeofWaterRises.
        nowWaitWaterRecoverSpawn = true;
        await UniTask.Delay(waterRecoverWaitDuration);

        nowWaitWaterRecoverSpawn = false;
    }

    /// <summary>
    /// 風船によってぷかぷかするやつ
    /// </summary>
    /// <param name="recoverRate">回復量</param>
    public void WatarRecoverByBallon(float recoverRate)
    {
        // The earlier balloon loop is cancelled, so only the new one refills.
        ballon_cts?.Cancel();
        ballon_cts = new CancellationTokenSource();
        // Resetting here makes recoverRate limit only the new balloon's refill.
        recoverGageValue = 0.0f;
        VolumeofWaterIncreaseByBallon(ballon_cts.Token, recoverRate).Forget();
    }
    private async UniTaskVoid VolumeofWaterIncreaseByBallon(CancellationToken token, float recoverRate)
    {
        await UniTask.Delay(200); //風船との少しのラグを生成
        waterRecoverSpawner.WaterRecoverSpawn();

        CountGageRecovers();
        // 風船が離れるまでぷかぷか
        while (true && !token.IsCancellationRequested)
        {
            if (WaterGageValue > 1.0f)
            {
                break;
            }
            if (recoverGageValue >= recoverRate)
            {
                break;
            }
            recoverGageValue += increaseSpeed * Time.deltaTime;
            WaterGageValue += increaseSpeed * Time.deltaTime;
            // Trims the last frame's overshoot; with rate 0.3 and a total of 0.32, 0.02 is taken
            // back so this balloon adds 0.3.
            if (recoverGageValue > recoverRate)
            {
                var overGageValue = recoverGageValue - recoverRate;
                WaterGageValue -= overGageValue;
            }

            WaterGageValue = Mathf.Min(WaterGageValue, 1.0f);

            // A cancel during this yield ends the routine here rather than at the loop check.
            await UniTask.Yield(cancellationToken: token);
        }
    }

    /// <summary>
    /// The previous drain loop is cancelled before a new one starts.
    /// </summary>
    public void HasCanceledDecreaser()
    {
        // The old loop stops at its next yield, so only one drain runs at a time.
        decrease_cts?.Cancel();
        decrease_cts?.Dispose();
        decrease_cts = new();

        VolumeofWaterDecrease(decrease_cts.Token).Forget();
    }
    private async UniTaskVoid VolumeofWaterDecrease(CancellationToken token)
    {
        // At decreaseSpeed 0.1 per second a full gauge empties in about 10 s; the loop also ends
        // at zero.
        while (!token.IsCancellationRequested && WaterGageValue > 0f)
        {
            WaterGageValue -= decreaseSpeed * Time.deltaTime;
            WaterGageValue = Mathf.Max(WaterGageValue, 0.0f);
            await UniTask.Yield(cancellationToken: token);
        }
    }

    public void StopWaterDecrease()
    {
        // The source is not disposed here; the next HasCanceledDecreaser call disposes it.
        decrease_cts?.Cancel();
    }

    /// <summary>
    /// ゲージの使用
    /// </summary>
    /// <param name="waterValue">使用する値</param>
    public void HasUsedWater(float waterValue)
    {
        // Going through the setter means an overdraw clamps to 0 and shows the X mark.
        WaterGageValue = WaterGageValue - waterValue;
    }
    private void CountGageRecovers()
    {
        // The count rises before the sync so the saved stat includes this recover.
        totalWaterRecoverCounts++;
        // Without an instance the count still rises, but nothing is saved or unlocked.
        if (AchievementManager.Instance != null)
        {
            AchievementManager.Instance.SyncAndSaveStat(SteamStatID.STAT_TOTAL_RECOVER_COUNTER, totalWaterRecoverCounts);
            // Both checks run on every count, so the unlock calls repeat on each later recover.
            if (TotalWaterRecoverCounts >= 30)
            {
                AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_RECOVER_50);
            }
            if (TotalWaterRecoverCounts >= 300)
            {
                AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_RECOVER_500);
            }
        }

    }
    private void CheckXMark()
    {
        // Any write at or below 0 shows the mark and any positive write hides it, overriding
        // JumpFailed.
        if (WaterGageValue <= 0)
        {
            waterGageView.SetXMark(true);
            return;
        }
        waterGageView.SetXMark(false);
    }

    public void JumpFailed()
    {
        // Sets the mark regardless of the level; the next gauge write puts it back in line.
        waterGageView.SetXMark(true);
    }

    public void CancelJumpFailed()
    {
        waterGageView.SetXMark(false);
    }
    public void WaterRecoverSpawnEnding()
    {
        waterRecoverSpawner.WaterRecoverEnding();
    }
}

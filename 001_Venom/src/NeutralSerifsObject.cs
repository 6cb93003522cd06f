/*
 * Schedules one idle line at a time. NeutralSerifSpawn waits a random delay between the min and
 * max milliseconds, then raises OnSpawnedNeutralSerif with a code: -1 in normal mode, and -1 or -2
 * in hard mode. isNeutralSerifSpawning blocks a second schedule until CancelNeutralSerifSpawn
 * clears it, and that method also cancels a pending delay. Once RegisterEvents subscribes to
 * SettingsChanger, the delay bounds follow the line-frequency setting. Line numbers within each
 * category come from the separate Get...NeutralSerifNum methods.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Venom.Settings;

[CreateAssetMenu(fileName = "NetralScripts", menuName = "Scriptable Objects/NetralScripts")]
public class NeutralSerifsObject : ScriptableObject
{
    [SerializeField] private int neutralSerifMaxNum = 50;
    [SerializeField] bool isHardMode;
    public bool IsHardMode
    {
        get => isHardMode;
        set => isHardMode = value;
    }

    [Header("汎用セリフ関連")]
    [SerializeField] private int neutralSerifNum;
    [Header("ハード汎用セリフ関連")]
    [SerializeField] private int hardNeutralSerifNum;
    [Header("スイッチ汎用セリフ関連")]
    [SerializeField] private int switchNeutralSerifNum;

    [SerializeField] private int MinNeutralSerifDelayMs = 5000;
    [SerializeField] private int MaxNeutralSerifDelayMs = 8000;


    //ハードモード用
    [SerializeField] private int hardNeutralSerifMaxNum = 20;
    [SerializeField] private float HardModeHardSerifThreshold = 0.5f;

    //スイッチモード用
    [SerializeField] private int switchNeutralSerifMaxNum = 20;
    [SerializeField] private float SwitchModeHardSerifThreshold = 0.4f;
    [SerializeField] private float SwitchModeSwitchSerifThreshold = 0.8f;


    public Action<int> OnSpawnedNeutralSerif;
    bool isNeutralSerifSpawning;

    /// <summary>
    /// A new source is made on each NeutralSerifSpawn call, so CancelNeutralSerifSpawn only reaches
    /// the most recent wait.
    /// </summary>
    CancellationTokenSource cts = new CancellationTokenSource();

    public async void NeutralSerifSpawn()
    {
        if (isNeutralSerifSpawning) return;
        // The flag stays set after the line fires, so no further spawn starts until
        // CancelNeutralSerifSpawn runs.
        isNeutralSerifSpawning = true;

        cts = new CancellationTokenSource();
        var token = cts.Token;

        // The integer Range excludes its upper bound, so bounds of 5000 and 8000 give a delay of
        // 5000 to 7999 ms.
        var neutralSerifDelayMs = UnityEngine.Random.Range(MinNeutralSerifDelayMs, MaxNeutralSerifDelayMs);
        try
        {
            await UniTask.Delay(neutralSerifDelayMs, cancellationToken: token);
        }
        catch (OperationCanceledException)
        {
            // If the delay is cancelled, the method returns without raising a line.
            return;
        }

        int serifNum;
        if (!isHardMode)
        {
            serifNum = -1;
        }

        else
        {
            serifNum = GetRandomHardModeSerif();
        }

        OnSpawnedNeutralSerif?.Invoke(serifNum);
    }

    public void CancelNeutralSerifSpawn()
    {
        cts.Cancel();
        isNeutralSerifSpawning = false;
    }

    public int GetNormalNeutralSerifNum()
    {
        // The upper bound is exclusive, so the default of 50 returns 1 to 49. The result is also
        // stored in the serialized field.
        neutralSerifNum = UnityEngine.Random.Range(1, neutralSerifMaxNum);
        return neutralSerifNum;
    }

    public int GetHardNeutralSerifNum()
    {
        hardNeutralSerifNum = UnityEngine.Random.Range(1, hardNeutralSerifMaxNum);
        return hardNeutralSerifNum;
    }

    public int GetSwitchNeutralSerifNum()
    {
        switchNeutralSerifNum = UnityEngine.Random.Range(1, switchNeutralSerifMaxNum);
        return switchNeutralSerifNum;
    }

    public void SetNeutralSerifDelayMs(Venom.Settings.LineFreq lineFreq)
    {
        switch (lineFreq)
        {
            case LineFreq.Low:
                // Each case copies a (min, max) millisecond pair from SettingsChanger. Any value
                // not listed leaves the current bounds as they are.
                var lowValues = SettingsChanger.Instance.LowValues;
                    MinNeutralSerifDelayMs = lowValues.Item1;
                    MaxNeutralSerifDelayMs = lowValues.Item2;
                break;
            case LineFreq.Medium:
                var  mediumValues = SettingsChanger.Instance.MediumValues;
                    MinNeutralSerifDelayMs = mediumValues.Item1;
                    MaxNeutralSerifDelayMs = mediumValues.Item2;
                break;
            case LineFreq.High:
                var highValues = SettingsChanger.Instance.HighValues;
                    MinNeutralSerifDelayMs = highValues.Item1;
                    MaxNeutralSerifDelayMs = highValues.Item2;
                break;
        }
    }

    int GetRandomHardModeSerif()
    {
        // The logged value comes from its own Range call and is not the value compared below.
        UnityEngine.Debug.Log("size" +  UnityEngine.Random.Range(0f, 1f).ToString());
        //hard serifの方に入れば-1を返し、hard serifよりイレギュラーセリフになれば-2を返す
        if (UnityEngine.Random.Range(0f, 1f) > HardModeHardSerifThreshold)
        {
            return -1;
        }
        
        return -2;
    }

    int GetRandomSwitchModeSerif()
    {
        var value = UnityEngine.Random.Range(0f, 1f);
        // Splits 0 to 1 into three bands. With 0.4 and 0.8, values below 0.4 give -1, values from
        // 0.4 to under 0.8 give -2, and the rest give -3.
        if (value < SwitchModeHardSerifThreshold)
        {
            return -1;
        }
        else if (value < SwitchModeSwitchSerifThreshold)
        {
            return -2;
        }
        else
        {
            return -3;
        }
    }


    public  void RegisterEvents()
    {
        SettingsChanger.Instance.OnLineFreqChanged += SetNeutralSerifDelayMs;
    }

    public void UnregisterEvents()
    {
        SettingsChanger.Instance.OnLineFreqChanged -= SetNeutralSerifDelayMs;
    }
}

/*
 * Keeps a running stage timer and, for each listed platform, the timer value when SetTimeStamp
 * last stamped it. When a platform is stamped again, the gap since its last stamp is compared with
 * that platform's threshold. A gap at or above the threshold raises onTimeStampChecked with 300
 * plus the platform index. InitTimeStampManager must run before any stamping so the array sizes
 * match and the timer is running.
 */
using System;
using UnityEngine;

public class TimeStampManager : MonoBehaviour
{
    [Header("タイムスタンプしたい足場を入れる（0番はコライダーを外したFlagManager外のダミー！）")]
    [SerializeField] ColliderChecker[] checkPlatforms;
    [SerializeField] float[] timeStamps;
    [Header("タイムスタンプでセリフが発行される時間差の閾値")]
    [SerializeField] float[] diffThretionedValues;
    public float[] TimeStamps 
    {
        get=> timeStamps;
        set => timeStamps = value;
    }

    [SerializeField] int[] maxLabelNums;
    [SerializeField] private float stageTimer;
    public float StageTimer 
    {
        get => stageTimer;
        set => stageTimer = value;
    }
    [SerializeField] private bool isAreaTimerOn;
    [SerializeField] private bool isTimeStampChecked;
    public bool IsTimeStampChecked 
    {
        get => isTimeStampChecked;
        set => isTimeStampChecked = value;
    }

    public Action<int> onTimeStampChecked;


    public void InitTimeStampManager()
    {
        // Only a length mismatch rebuilds the array and zeroes the timer. Otherwise the stored
        // stamps and stageTimer carry over.
        if (timeStamps.Length != checkPlatforms.Length)
        {
            timeStamps = new float[checkPlatforms.Length];
            ResetTimer(); 
        }
        StartTimer();
    }

    void Update()
    {
        if (isAreaTimerOn)
        {
            stageTimer += Time.deltaTime;
        }
    }

    public void    SetTimeStamp(ColliderChecker platform)
    {

        // platform が null の場合は処理しない
        if (platform == null)
        {
            return;
        }

        int index = Array.IndexOf(checkPlatforms, platform);

        // 配列の長さを超える場合は処理しない
        if(index <= 0 || index > checkPlatforms.Length)
        {
            return;
        }

        //すでに押されていた場合は時間差を計算
        if(timeStamps[index] != 0)
        {
            float timeDiff = stageTimer - timeStamps[index];
            checkTimeDiff(timeDiff, index);
        }

        timeStamps[index] = stageTimer;
    }

    public void StartTimer()
    {
        isAreaTimerOn = true;
    }

    public void StopTimer()
    {
        isAreaTimerOn = false;
    }

    public void ResetTimer()
    {
        stageTimer = 0;
    }

    void checkTimeDiff(float timeDiff, int currentNum)
    {
        Debug.Log($"TimeDiff: {timeDiff}");
        // Gaps below the threshold are ignored. With a threshold of 10, stamps at 5 and then 20
        // give a gap of 15, which raises the index plus 300.
        if(timeDiff < diffThretionedValues[currentNum])
            return;
        
        Debug.Log("Time");
        onTimeStampChecked?.Invoke(currentNum + 300);
    }

    public int GetLabelNum(int labelNum)
    {
        // Subtracts the 300 offset, and the exclusive upper bound means a max of 4 gives 1 to 3.
        return UnityEngine.Random.Range(1, maxLabelNums[labelNum - 300]);
    }
}

/*
 * Gives each AreaTimerCollision its array index. Their time-ups are then forwarded through
 * OnSendFlagNum as 200 plus that index.
 */
using System;
using UnityEngine;

public class AreaTimerManager : MonoBehaviour
{
    [Header("AreaTimerCollisionの設定（0番は絶対ダミー！！）")]
    [SerializeField] private AreaTimerCollision[] areaTimerCols;
    [SerializeField] private int[] maxLabelNums;
    [SerializeField] private int currentColNum;
    //FlagManagerの関数をScenarioManager経由で使用するのでActionで通信
    public Action<int> OnSendFlagNum {get; set;}

    void Start()
    {
        for(int i = 0; i < areaTimerCols.Length; i ++)
        {
            areaTimerCols[i].MyColNum = i;
            areaTimerCols[i].OnTimeUp += TimerUp;
        }
    }

    void TimerUp(int colNum)
    {
        currentColNum = colNum;
        OnSendFlagNum?.Invoke(200 + currentColNum);
    }

    public int GetLabelNum(int num)
    {
        // Subtracts the 200 offset to pick the entry. Range excludes its upper bound, so a max of
        // 4 yields 1 to 3.
        return UnityEngine.Random.Range(1, maxLabelNums[num - 200]);
    }
}

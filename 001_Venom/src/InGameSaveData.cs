/*
 * Serializable snapshot of a run in progress. For the stages suffixed 0, 1, 2 and h it holds clear
 * flags, maximum numbers, per-platform step counts, touched-line flags and timestamps. It also
 * holds the current numbers, position, stage, transition, water gauge value, dialogue count,
 * timers and the hard-mode and cheat flags. LoadManager reads it from saveingamedata.save.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Venom.Settings;
using Venom.Stages;
using Venom.Transitions;

// インゲーム内のデータ記録で使うもの
[Serializable]
public class InGameSaveData: ISaveData
{
    public bool hasClear_0;
    public bool hasClear_1;
    public bool hasClear_2;
    public bool hasClear_h;

    public bool hasClear_0_Once;
    public bool hasClear_1_Once;

    public int maxNum_0;
    public int maxNum_1;
    public int maxNum_2;
    public int maxNum_h;

    public int currentNum1;
    public int currentNum2;
    public int currentNum;

    /// <summary>
    /// All arrays are null in a fresh instance, so code that reads them must handle null before the
    /// first assignment.
    /// </summary>
    public int[] platformStepCounts_0;
    public int[] platformStepCounts_1;
    public int[] platformStepCounts_2;
    public int[] platformStepCounts_h;
    public bool[] absoluteLineTouchedState_0;
    public bool[] absoluteLineTouchedState_1;
    public bool[] absoluteLineTouchedState_2;
    public bool[] absoluteLineTouchedState_h;

    // エリア内滞在時間
    public float areaStayTime;

    public bool isHardMode;

    public float milestoneStayTime;

    /// <summary>
    /// Position is stored as three separate floats rather than as one vector.
    /// </summary>
    public float x, y, z;
    public TransitionType nowEDTransition = TransitionType.None;

    public StageName stageSceneName;

    public float waterGageValue;
    public int totalDialogueCount;

    // Plabの使い方を教える用の記録(004参照)
    public float[] timeStamps_0;
    public float[] timeStamps_1;
    public float[] timeStamps_2;
    public float[] timeStamps_h;

    public float InGamePlayTime;

    // チートモード用（セーブロード時に使う）
    public bool hasCheated;

    /// <summary>
    /// グレイ用ゲージ表示機能追加
    /// </summary>
    public float stageTimer;
}

/*
 * Defines the serializable cross-run record. It holds clear and hard-mode flags, total play time,
 * last played time, ending flags, and a list of ClearSaveData entries. Each entry stores one
 * clear's time, dialogue count, timestamp and mode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Venom.Stages;

[Serializable]
public class GameSaveData : ISaveData
{
    public bool hasClearedOnce;
    public bool hasBigunHardOnce;
    public bool hasClearedHardOnce;
    public float totalPlayTime;//[ms]
    /// <summary>
    /// This list is null in a fresh instance until code assigns one.
    /// </summary>
    public List<ClearSaveData> clearSaveList;

    public DateTime lastPlayedAt;

    // 既存の引き継ぎデータ
    public bool hasSeenEnding1;
    public bool hasSeenEnding2;
    public bool hasSeenEnding3;
    public bool hasSeenEnding4;
    public bool hasSeenEnding5;
    public bool hasSeenEnding6;
    // Files written before this field existed still load, with the flag false.
    [OptionalField]
    public bool hasSeenEnding7;
    public bool hasSeenEndingHard;
    public bool hasSeenAllEnding;

}

[Serializable]
public class ClearSaveData
{
    public float clearTime;
    public int dialogueCount; // 会話実行回数
    public DateTime clearedAt;

    public bool isHardMode;
}

/*
 * Serializable record of achievement progress. It holds flags for finishing the game, entering
 * stages, falling off a stage and seeing each ending, plus running totals of water recoveries,
 * trampoline landings, jumps and dialogues.
 */
using System;

[Serializable]
public class AchievementSaveData: ISaveData
{
    public bool hasFinishedGame;

    // 区画踏破の成果
    public bool hasEnteredStage1;
    public bool hasEnteredStage2;

    // 落下死する
    public bool hasFallenOverStage;

    // 水を回収する数
    public int totalWaterRecoverCounts;

    // トランポリンに乗る数
    public int totalOnTrampolineCounts;

    // ジャンプ数
    public int totalJumpCount;

    // 会話カウント数
    public int totalDialogueCount;

    // デューイの成果
    public bool hasFiveJump;
    public bool hasSeenEnding1;
    public bool hasSeenEnding2;
    public bool hasSeenEnding3;
    public bool hasSeenEnding4;
    public bool hasSeenEnding5;
    public bool hasSeenEnding6;
    public bool hasSeenEnding7;
    public bool hasSeenEndingHard;
    public bool hasSeenAllEnding;
}

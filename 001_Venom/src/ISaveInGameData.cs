/*
 * Builds in-game save data from the player, stage, flags, clear state, timers and counts; the
 * transition argument defaults to None.
 */
using Venom.Transitions;

public interface ISaveInGameData
{
    void CreateInGameSaveData(PlayerManager player, string stageName, FlagManager flagManager, bool hasClear, float inGamePlayTime, int totalDialogueCount, CheatModeManager cheatModeManager, TransitionType nowEDTransition = TransitionType.None);
}

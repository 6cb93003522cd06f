/*
 * Contract to initialize, unlock, query and reset achievements, and to push integer stat values,
 * keyed by their enums.
 */
using Venom.Achievement;

public interface IAchievementSystemService
{
    void InitializeAchievementData();
    void UnlockAchievement(SteamAchievementID achievementId);
    void SyncStat(SteamStatID statId, int value);
    bool IsAchievementUnlocked(SteamAchievementID achievementId);
    void ResetAchievement(SteamAchievementID achievementId);
}

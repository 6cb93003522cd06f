/// <summary>
/// Contract that builds achievement save data from a supplied AchievementManager.
/// </summary>
public interface ISaveAchievementData
{
    public void CreateAchievementSaveData(AchievementManager achievementManager);
}

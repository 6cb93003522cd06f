/// <summary>
/// Contract whose single parameterless call returns an AchievementSaveData.
/// </summary>
public interface ILoadAchievementData
{
    AchievementSaveData LoadAchievementData();
}

/// <summary>
/// Contract whose single parameterless call returns a GameSaveData.
/// </summary>
public interface ILoadGameData
{
    GameSaveData LoadGameData();
}

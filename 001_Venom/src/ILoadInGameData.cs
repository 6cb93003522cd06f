/// <summary>
/// Contract whose single parameterless call returns an InGameSaveData.
/// </summary>
public interface ILoadInGameData
{
    InGameSaveData LoadInGameData();
}

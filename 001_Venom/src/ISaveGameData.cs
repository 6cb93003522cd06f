/// <summary>
/// Contract that builds game save data, with or without an EndingManager.
/// </summary>
public interface ISaveGameData
{
    void CreateGameSaveData(EndingManager endingManager);
    void CreateGameSaveData();
}

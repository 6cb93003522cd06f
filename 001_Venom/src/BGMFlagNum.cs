/// <summary>
/// Pairs a BGM with the flag count below which RestartBGM picks that BGM.
/// </summary>
[System.Serializable]
public class BGMFlagNum
{
    public int maxFlagNum;
    public Venom.BGM.BGMName bgmName;
}

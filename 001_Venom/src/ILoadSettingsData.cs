/// <summary>
/// Contract whose single parameterless call returns a SettingsSaveData.
/// </summary>
public interface ILoadSettingsData
{
    SettingsSaveData LoadSettingsData();
}

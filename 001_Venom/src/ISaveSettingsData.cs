/*
 * Contract that saves three float volumes plus five enum-typed settings in a single call.
 */
using Venom.Settings;

public interface ISaveSettingsData
{
    void CreateSettingsSaveData(float SEVolume, float BGMVolume, float voiceVolume, DisplayLine displayLine, LineFreq lineFreq, CharaSize charaSize, LanguageType language, ScreenSize screenSize);
}

/*
 * Serializable settings values that SaveManager.CreateSettingsSaveData fills and writes to its own
 * file with BinaryFormatter.
 */
using System;
using UnityEngine;
using Venom.Settings;

[Serializable]
public class SettingsSaveData : ISaveData
{
    public float SEVolumeRate;
    public float BGMVolumeRate;
    public float voiceVolumeRate;
    public DisplayLine displayLine;
    public LineFreq lineFreq;
    public CharaSize charaSize;
    public LanguageType languageType;
    public ScreenSize screenSize;
}

/*
 * Serializable VolumeParameter types that let volume profiles store the mask channel and bleed
 * mode enums.
 */
using UnityEngine.Rendering;

[System.Serializable]
public sealed class maskChannelModeParameter : VolumeParameter<RetroLookPro.Enums.maskChannelMode> { }
[System.Serializable]
public sealed class bleedModeParameter : VolumeParameter<BleedMode> { }

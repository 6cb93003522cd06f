/*
 * Holds app-wide settings as a ScriptableObject asset: the selected package type and an array of
 * cursor textures.
 */
using UnityEngine;

[CreateAssetMenu]
public class MyAppSetting : ScriptableObject
{
    public enum CursorType
    {
        Default,
        OnPointing,
    }

    public enum PakageType
    {
        Exe_Product,
        Exe_Trial,
        Apk_Product,
        Apk_Trial,
    }

    public PakageType pakageType;
    public Texture2D[] cursorTexs;
}

/*
 * At Start, scans every character of an assigned text asset and logs those the assigned TextMesh
 * Pro font asset lacks. If either asset is unset, it logs an error instead and stops.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class MissingCharacterChecker : MonoBehaviour
{
    public TMP_FontAsset targetFontAsset;
    public TextAsset textAsset;

    void Start()
    {
        if (targetFontAsset == null || textAsset == null)
        {
            Debug.LogError("フォントまたはテキストリストが設定されていません");
            return;
        }

        string allText = textAsset.text;

        // A set keeps each missing character once, however often it appears in the text.
        HashSet<char> missingChars = new HashSet<char>();

        foreach (char c in allText)
        {
            if (!targetFontAsset.HasCharacter(c))
            {
                missingChars.Add(c);
            }
        }

        if (missingChars.Count > 0)
        {
            Debug.LogWarning("フォントに登録されていない文字: " + string.Join("", missingChars));
        }
        else
        {
            Debug.Log("すべての文字がフォントに登録されています");
        }
    }
}

// Stand-in for TextMesh Pro (TMPro): text components as plain data (text, size, font, alpha,
// visible character count) and font assets that know which characters they hold. No rendering.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        [SerializeField] string characters = PrintableAscii();

        public bool HasCharacter(char character) => characters.IndexOf(character) >= 0;

        /// <summary>Stand-in only: the characters the asset holds (by default printable ASCII).</summary>
        public void SetCharacters(string characters) => this.characters = characters ?? "";

        static string PrintableAscii()
        {
            var chars = new char[0x7F - 0x20];
            for (int i = 0; i < chars.Length; i++) chars[i] = (char)(0x20 + i);
            return new string(chars);
        }
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";
        [SerializeField] float m_fontSize = 36f;
        [SerializeField] TMP_FontAsset m_fontAsset;
        [SerializeField] int m_maxVisibleCharacters = 99999;

        public string text { get => m_text; set => m_text = value; }
        public void SetText(string sourceText) => m_text = sourceText;
        public float fontSize { get => m_fontSize; set => m_fontSize = value; }
        public TMP_FontAsset font { get => m_fontAsset; set => m_fontAsset = value; }

        /// <summary>How many characters show; the typewriter reveals text by raising it.</summary>
        public int maxVisibleCharacters { get => m_maxVisibleCharacters; set => m_maxVisibleCharacters = value; }

        /// <summary>The alpha of the text's color.</summary>
        public float alpha
        {
            get => color.a;
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
}

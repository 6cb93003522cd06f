// Small working replacement of Febucci Text Animator's typewriter (Febucci.UI.Core): ShowText
// puts the text into the TMP_Text on the same GameObject and reveals it over game time, at
// charactersPerSecond.
using TMPro;
using UnityEngine;

namespace Febucci.UI.Core
{
    public class TypewriterCore : MonoBehaviour
    {
        /// <summary>Reveal rate; 0 or less shows the text at once.</summary>
        public float charactersPerSecond = 30f;

        [System.NonSerialized] TMP_Text target;
        [System.NonSerialized] float revealed;

        [field: System.NonSerialized] public bool isShowingText { get; private set; }

        public void ShowText(string text)
        {
            target = GetComponent<TMP_Text>();
            target.text = text;
            target.maxVisibleCharacters = 0;
            revealed = 0f;
            isShowingText = true;
            if (string.IsNullOrEmpty(text) || charactersPerSecond <= 0f) SkipTypewriter();
        }

        /// <summary>Shows the whole text at once.</summary>
        public void SkipTypewriter()
        {
            if (target != null) target.maxVisibleCharacters = 99999;
            isShowingText = false;
        }

        /// <summary>Stops revealing; what is shown stays.</summary>
        public void StopShowingText() => isShowingText = false;

        void Update()
        {
            if (!isShowingText) return;
            revealed += charactersPerSecond * Time.deltaTime;
            int count = (int)(revealed + 1e-3f);
            if (count >= target.text.Length) SkipTypewriter();
            else target.maxVisibleCharacters = count;
        }
    }
}

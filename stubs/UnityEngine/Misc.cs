// Stand-in for TextAsset (a text file asset).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        TextAsset() : this("") { }

        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }
}

// Stand-in for TextAsset (a text file asset), and the namespaces imported but unused by the scripts.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        TextAsset() : this("") { }

        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }
}

// Namespaces the scripts import without using anything from them. A namespace only exists in a
// referenced assembly if a type lives in it, so each holds one internal, unused marker.
namespace UnityEngine.Rendering.Universal
{
    static class NamespaceMarker { }
}

namespace UnityEngine.Assertions
{
    static class NamespaceMarker { }
}

namespace UnityEngine.Serialization
{
    static class NamespaceMarker { }
}

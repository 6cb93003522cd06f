// Stand-in for Material: named float/vector properties and a color, kept as data (no shader).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
    }
}

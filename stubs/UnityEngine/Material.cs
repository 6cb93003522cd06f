// Stand-in for Material: a color; shader properties are accepted and have no effect (no shader).
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) { }
        public void SetVector(string name, Vector4 value) { }
    }
}

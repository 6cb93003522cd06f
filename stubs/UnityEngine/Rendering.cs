// Stand-in for UnityEngine.Rendering (the render pipeline's volumes and camera callbacks): the
// volume profile holds its override components and parameters as data; nothing renders.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public struct ScriptableRenderContext { }

    public static class RenderPipelineManager
    {
        static RenderPipelineManager() => Engine.Resetting += () => { beginCameraRendering = null; endCameraRendering = null; };

        public static event Action<ScriptableRenderContext, Camera> beginCameraRendering;
        public static event Action<ScriptableRenderContext, Camera> endCameraRendering;
    }

    public class Volume : MonoBehaviour
    {
        public VolumeProfile profile { get; set; }
    }

    public sealed class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            foreach (var c in components)
                if (c is T found) { component = found; return true; }
            component = null;
            return false;
        }

        /// <summary>Adds an override of type T to the profile.</summary>
        public T Add<T>(bool overrides = false) where T : VolumeComponent
        {
            var c = CreateInstance<T>();
            components.Add(c);
            return c;
        }
    }

    public class VolumeComponent : ScriptableObject
    {
        public bool active { get; set; } = true;
    }

    public abstract class VolumeParameter { }

    [Serializable]
    public class VolumeParameter<T> : VolumeParameter
    {
        [SerializeField] T m_Value;

        public VolumeParameter() { }
        /// <summary>
        /// The overrideState argument is not kept; Unity stores it on the parameter.
        /// </summary>
        protected VolumeParameter(T value, bool overrideState) { m_Value = value; }

        public virtual T value { get => m_Value; set => m_Value = value; }
    }

    [Serializable]
    public class FloatParameter : VolumeParameter<float>
    {
        public FloatParameter(float value, bool overrideState = false) : base(value, overrideState) { }
    }
}

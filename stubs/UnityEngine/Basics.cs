// Stand-in for Time, Debug, Application, Resources, the inspector attributes, coroutine yield
// instructions and AsyncOperation. Time follows the host-driven frame loop, not a clock.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static float now;

        public static float time => now;
        /// <summary>
        /// Frames all last one fixed step, so deltaTime never varies, unlike Unity's measured frame
        /// time.
        /// </summary>
        public static float deltaTime => Engine.FixedStep;
        public static float fixedDeltaTime => Engine.FixedStep;
        /// <summary>
        /// Without a timeScale here, unscaled time is the same value as time.
        /// </summary>
        public static float unscaledTime => now;
        public static float unscaledDeltaTime => Engine.FixedStep;
        public static int frameCount => Engine.frameCount;

        internal static void Advance() => now += Engine.FixedStep;
        internal static void Reset() => now = 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message));
        public static void LogWarning(object message) => Engine.Log("Warning: " + message);
        public static void LogError(object message) => Engine.Log("Error: " + message);
        /// <summary>
        /// Only the first stack-trace line is kept, where Unity's console shows the whole trace.
        /// </summary>
        public static void LogException(Exception exception) => Engine.Log($"Exception: {exception.GetType().Name}: {exception.Message} {exception.StackTrace?.Split('\n')[0].Trim()}");
    }

    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH, else a folder under the user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Venom");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Ends the run at the end of this frame (OnApplicationQuit first).</summary>
        public static void Quit() => Engine.RequestQuit();
    }

    /// <summary>Missing art and audio: each path gives a blank placeholder asset named after it.</summary>
    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        static Resources() => Engine.Resetting += loaded.Clear;

        public static T Load<T>(string path) where T : Object
        {
            // Load never returns null here: an unknown path makes a placeholder asset, where Unity
            // returns null.
            if (loaded.TryGetValue((typeof(T), path), out var found) && found) return (T)found;
            Object asset;
            if (typeof(T) == typeof(GameObject)) asset = Engine.MakeAsset(new GameObject(path));
            else if (typeof(ScriptableObject).IsAssignableFrom(typeof(T))) asset = (Object)Activator.CreateInstance(typeof(T), true);
            else asset = (Object)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            loaded[(typeof(T), path)] = asset;
            return (T)asset;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly string sceneName;
        Action<AsyncOperation> onCompleted;

        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

        public float progress { get; internal set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else onCompleted += value; }
            remove { onCompleted -= value; }
        }

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            onCompleted?.Invoke(this);
        }
    }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The bounds are dropped, while Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public sealed class MinAttribute : PropertyAttribute
    {
        public MinAttribute(float min) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so nothing is added automatically as Unity does when the script is
        /// added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute() : this(RuntimeInitializeLoadType.AfterSceneLoad) { }
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
        public RuntimeInitializeLoadType loadType { get; }
    }
}

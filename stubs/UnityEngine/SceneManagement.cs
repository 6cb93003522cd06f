// Stand-in for UnityEngine.SceneManagement: scenes are the ones the host registers with
// Engine.RegisterScene (Unity's Build Settings); loading is done by Engine's frame loop.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int handle) { this.name = name; this.handle = handle; }

        public string name { get; }
        internal int handle { get; }
        public bool IsValid() => handle > 0;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene> sceneUnloaded;

        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);

        public static Scene GetActiveScene() => Engine.ActiveScene;

        /// <summary>Loads at the end of this frame.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestSceneLoad(sceneName, true);

        /// <summary>Null for a name that is not registered.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.RequestSceneLoad(sceneName, true);
    }
}

// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the build list is set by the
// host, a load clears the objects not kept and raises sceneLoaded for the host to build the scene.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static string[] sceneNames = new string[0];
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        static Scene active;
        static int pending = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static bool LoadPending()
        {
            if (pending < 0) return false;
            int index = pending;
            pending = -1;
            World.Clear(false);
            active = new Scene { name = sceneNames[index], buildIndex = index };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            return true;
        }

        internal static void Clear()
        {
            pending = -1;
            active = new Scene();
        }
    }
}

// Stand-in for Unity's scene manager: loading a scene unloads every object not kept by DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>
        /// The host builds the new scene's objects when it sees the active scene change.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.UnloadScene();
            active = sceneName;
        }
    }
}

// Stand-in for the Unity engine: scene loading, which the host carries out.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene a script asked for last, for the host to load; null while none is asked for.
        /// </summary>
        public static int? sceneAsked { get; set; }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            sceneAsked = sceneBuildIndex;
        }
    }
}

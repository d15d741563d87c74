// Stand-in for the game engine's scene loading: a load happens at the end of the frame, with the
// builder that the host registered under the scene's name.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Engine.HasScene(sceneName))
            {
                throw new System.ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it is not in the build.");
            }
            Engine.pendingScene = sceneName;
        }
    }
}

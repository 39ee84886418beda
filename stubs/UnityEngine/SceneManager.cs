// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement): the switch happens
// at the end of the frame, as in the engine; Engine.RegisterScene says what each scene holds.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingScene = new AsyncOperation(sceneName);
            return Engine.pendingScene;
        }
    }
}

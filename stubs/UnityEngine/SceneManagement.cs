// Stand-in for the Unity engine's SceneManager: scenes are not written, so loading one only logs
// its name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Debug.Log("SceneManager.LoadSceneAsync " + sceneName);
            return new AsyncOperation();
        }
    }
}

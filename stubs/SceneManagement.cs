// Stand-in for Unity's scene loading (Unity is not on these machines): the host removes the scene's
// objects when a load completes and notes which scene was asked for; building it is the host's part.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.Load(new AsyncOperation { scene = sceneName, progress = 0.9f });

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation { scene = sceneBuildIndex.ToString() };
            Host.Load(operation);
            return operation;
        }
    }
}

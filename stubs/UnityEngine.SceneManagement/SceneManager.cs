// Stands in for the Unity engine's SceneManager: a loaded scene is built at the start of the next
// frame by what the host registered under its name (EngineHost.RegisterScene). Not the real engine.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			EngineHost.LoadScene(sceneName, mode);
		}
	}
}

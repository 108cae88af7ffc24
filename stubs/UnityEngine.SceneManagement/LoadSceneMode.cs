// Stands in for the Unity engine's LoadSceneMode: Single first destroys every object not kept by
// DontDestroyOnLoad. Not the real engine.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}
}

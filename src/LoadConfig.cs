/// <summary>
/// What LoadingManager loads: the scene, and what that scene reads once loaded.
/// </summary>
public abstract class LoadConfig
{
	protected LoadConfig(string sceneName)
	{
		SceneName = sceneName;
	}

	public string SceneName { get; private set; }
}

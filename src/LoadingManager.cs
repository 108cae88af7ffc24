using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene in place of the current one, and keeps the config it was loaded with for that
/// scene to read.
/// </summary>
public class LoadingManager : AutoSingleton<LoadingManager>
{
	private LoadConfig _currentConfig;

	/// <summary>
	/// An object of the scene being left: the load destroys it when it builds the new scene.
	/// </summary>
	private GameObject _oldSceneMarker;

	/// <summary>
	/// True from Load until the scene has been built.
	/// </summary>
	public bool IsLoading { get; private set; }

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		base.OnAwake();
	}

	public void Load(LoadConfig config)
	{
		_currentConfig = config;
		IsLoading = true;
		_oldSceneMarker = new GameObject("LoadingMarker");
		SceneManager.LoadScene(config.SceneName, LoadSceneMode.Single);
	}

	public LoadConfig GetCurrentConfig()
	{
		return _currentConfig;
	}

	private void Update()
	{
		if (IsLoading && _oldSceneMarker == null)
		{
			IsLoading = false;
		}
	}
}

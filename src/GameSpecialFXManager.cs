/// <summary>
/// The special effects of a session, shown through the camera it was set up with. It lives as long
/// as the session, from Setup until the location is left.
/// </summary>
public class GameSpecialFXManager : PrefabSingleton<GameSpecialFXManager>
{
	public GameCameraController Camera
	{
		get; private set;
	}

	public void Setup(GameCameraController camera)
	{
		Camera = camera;
		GameEvents.GameplayLocationLeftEvent += OnLocationLeft;
	}

	protected override void OnDestroy()
	{
		GameEvents.GameplayLocationLeftEvent -= OnLocationLeft;
		base.OnDestroy();
	}

	private void OnLocationLeft(GameplayLocation location)
	{
		Destroy(gameObject);
	}
}

/// <summary>
/// The special effects of a session. It lives as long as the session, from Setup until the
/// location is left.
/// </summary>
public class GameSpecialFXManager : PrefabSingleton<GameSpecialFXManager>
{
	public void Setup(GameCameraController camera)
	{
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

/// <summary>
/// The game sounds of a session. There is no audio here: it only lives as long as the session,
/// from Create until the location is left.
/// </summary>
public class GameSoundManager : PrefabSingleton<GameSoundManager>
{
	public void Create()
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

/// <summary>
/// The ambient sounds of a session. There is no audio here: it only lives as long as the session,
/// from Create until the location is left.
/// </summary>
public class AmbiantSoundManager : PrefabSingleton<AmbiantSoundManager>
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

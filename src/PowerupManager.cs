/// <summary>
/// The powerups of a session; it lives as long as the session, from Create until the location is
/// left.
/// </summary>
public class PowerupManager : AutoSingleton<PowerupManager>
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

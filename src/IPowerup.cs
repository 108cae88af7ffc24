/// <summary>
/// A configured powerup that subscribes and unsubscribes its own events and activates on demand.
/// </summary>
public interface IPowerup
{
	PowerupConfig Config { get; }

	void RegisterEvents();

	void UnregisterEvents();

	bool IsUnlocked();

	bool IsAvailable();

	void Activate();
}

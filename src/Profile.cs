using System.Collections;

/// <summary>
/// One section of the player's profile. It is built from its saved table, and only the current
/// player's sections get Init (events registered) and, on reload, Clean (events unregistered).
/// </summary>
public abstract class Profile
{
	/// <summary>
	/// The section's table as it was loaded.
	/// </summary>
	protected Hashtable _data;

	public Profile(Hashtable data)
	{
		_data = data;
	}

	public virtual void Init()
	{
		RegisterEvents();
	}

	public virtual void Clean()
	{
		UnregisterEvents();
	}

	protected virtual void RegisterEvents()
	{
		// A section listens to no event unless it overrides this.
	}

	protected virtual void UnregisterEvents()
	{
		// A section listens to no event unless it overrides this.
	}

	public abstract Hashtable ToJsonData();
}

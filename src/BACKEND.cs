/// <summary>
/// Key-value table keys of the backend.
/// </summary>
public static class BACKEND
{
	/// <summary>
	/// Least seconds between two profile saves.
	/// </summary>
	public const string PROFILE_PUT_TIMER = "backendProfilePutTimer";
}

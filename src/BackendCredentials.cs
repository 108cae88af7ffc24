/// <summary>
/// Who the player is on the server. Empty until BackendManager logs in.
/// </summary>
public class BackendCredentials
{
	private string _valnevexId;
	private string _username;

	public BackendCredentials(string valnevexId, string username)
	{
		_valnevexId = valnevexId;
		_username = username;
	}

	public string GetValnevexId()
	{
		return _valnevexId;
	}

	public string GetUsername()
	{
		return _username;
	}
}

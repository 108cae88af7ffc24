/// <summary>
/// A friend of the logged-in player, as the server knows them.
/// </summary>
public class ValnevexFriend
{
	private string _displayName;

	public ValnevexFriend(string displayName, string pictureUrl)
	{
		_displayName = displayName;
		PictureUrl = pictureUrl;
	}

	public string PictureUrl { get; private set; }

	public string GetDisplayName()
	{
		return _displayName;
	}
}

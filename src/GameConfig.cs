/// <summary>
/// What a gameplay session is started with: the location and the fish, time and weather for it.
/// </summary>
public class GameConfig
{
	public GameConfig(LocationConfig locationConfig, GameParams gameParams)
	{
		LocationConfig = locationConfig;
		GameParams = gameParams;
	}

	public LocationConfig LocationConfig
	{
		get; private set;
	}

	public GameParams GameParams
	{
		get; private set;
	}
}

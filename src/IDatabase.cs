/// <summary>
/// Pairs a config name with parsing of a config string into the implementer.
/// </summary>
public interface IDatabase
{
	string GetConfigName();

	void ParseConfig(string config);
}

/// <summary>
/// Holds a Method string and a Param string together as one copyable value.
/// </summary>
public struct DeepLinkUrl
{
	public string Method;
	public string Param;
}

public static class InlineSpriteHelper
{
	/// <summary>
	/// The TextMeshPro tag that draws the named sprite inline.
	/// </summary>
	public static string GetTMProSprite(string name)
	{
		return "<sprite name=\"" + name + "\">";
	}
}

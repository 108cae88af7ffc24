/// <summary>
/// Gets a rating's inline sprite by the name "rating" plus its enum name, e.g. "ratingS".
/// </summary>
public static class RatingExtensions
{
	public static string GetTMProSprite(this Rating rating)
	{
		return InlineSpriteHelper.GetTMProSprite("rating" + rating);
	}
}

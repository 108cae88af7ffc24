/// <summary>
/// Horizontal alignments; left is 0 and the default, and none is 3, after right.
/// </summary>
public enum HorizontalAlignement
{
	left,
	center,
	right,
	none
}

/// <summary>
/// What a tournament mode scores: the best fish length in centimetres, or the number of catches.
/// </summary>
public enum ModeType
{
	invalid = -1,
	biggestFish,
	fishCount
}

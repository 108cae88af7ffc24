/// <summary>
/// Food kinds; invalid is -1, and none is a separate value, 6.
/// </summary>
public enum FoodType
{
	invalid = -1,
	fish,
	insect,
	junk,
	meat,
	special,
	plant,
	none
}

/// <summary>
/// Day runs from 6:00 to 18:00, night from 18:00 to 6:00. Invalid means "no preference".
/// </summary>
public enum TimeOfDay
{
	Invalid = -1,
	Day,
	Night
}

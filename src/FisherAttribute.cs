/// <summary>
/// Fisher attributes; Invalid is -1, leaving LineTensionMax through Capacity at 0 to 4.
/// </summary>
public enum FisherAttribute
{
	Invalid = -1,
	LineTensionMax,
	ReelSpeed,
	LineLength,
	CastDistance,
	Capacity
}

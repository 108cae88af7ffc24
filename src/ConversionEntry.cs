/// <summary>
/// Value type pairing a Value float with a Conversion float, copied on assignment.
/// </summary>
public struct ConversionEntry
{
	public float Value;
	public float Conversion;
}

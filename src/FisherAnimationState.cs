/// <summary>
/// Fisher animation states numbered 0 to 6, with normal at 0 as the default.
/// </summary>
public enum FisherAnimationState
{
	normal,
	struggle,
	bigStruggle,
	sad,
	happy,
	excited,
	cast
}

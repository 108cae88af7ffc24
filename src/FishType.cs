/// <summary>
/// Fish categories where regular is 0 and the default, special is 1 and all is 2.
/// </summary>
public enum FishType
{
	regular,
	special,
	all
}

/// <summary>
/// The show animation a Menu asks its animator for, through the "Transition" integer.
/// </summary>
public enum MenuTransitionIds
{
	fade
}

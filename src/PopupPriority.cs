/// <summary>
/// How PopupManager shows a pushed popup: normal waits until no popup is open, immediate shows it on
/// top at once.
/// </summary>
public enum PopupPriority
{
	normal,
	immediate
}

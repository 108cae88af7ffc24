/// <summary>
/// Receives each EventContext it is handed through a single OnEvent method.
/// </summary>
public interface IEventHandler
{
	void OnEvent(EventContext evt);
}

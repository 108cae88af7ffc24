using System.Collections;

/// <summary>
/// A message for another player: its type, recipient, text (already in the recipient's language)
/// and context data.
/// </summary>
public class PushNotificationQuery
{
	public PushNotificationQuery(BackendMessageType type, string recipientId, string title, string message, Hashtable data)
	{
		Type = type;
		RecipientId = recipientId;
		Title = title;
		Message = message;
		Data = data;
	}

	public BackendMessageType Type { get; private set; }

	public string RecipientId { get; private set; }

	public string Title { get; private set; }

	public string Message { get; private set; }

	public Hashtable Data { get; private set; }
}

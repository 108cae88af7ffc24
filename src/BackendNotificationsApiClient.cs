using GameServer;
using System;

public static class BackendNotificationsApiClient
{
	/// <summary>
	/// Posts the message to the recipient's inbox on the server; an unknown recipient is an error.
	/// </summary>
	public static void Push(PushNotificationQuery query, Action onSuccess, Action<string> onError)
	{
		if (GameServerHost.PostMessage(query.RecipientId, query.Type.ToString(), query.Title, query.Message, query.Data))
		{
			onSuccess();
		}
		else
		{
			onError("Unknown recipient: " + query.RecipientId);
		}
	}
}

// Stands in for the game's online server: a message waiting in an inbox.
using System;
using System.Collections;

namespace GameServer
{
	/// <summary>
	/// A message to an account, stamped with the server's UTC time when it arrived. Type is the
	/// client's message type name.
	/// </summary>
	public class ServerMessage
	{
		public ServerMessage(string type, string title, string message, Hashtable data, DateTime date)
		{
			Type = type;
			Title = title;
			Message = message;
			Data = data;
			Date = date;
		}

		public string Type { get; private set; }

		public string Title { get; private set; }

		public string Message { get; private set; }

		public Hashtable Data { get; private set; }

		public DateTime Date { get; private set; }
	}
}

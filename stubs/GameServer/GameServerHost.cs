// Stands in for the game's online server: one in-process server, no network. Tests and the example
// reset and seed it; the game's online client (BackendManager, SocialManager, LeaderboardsManager,
// BackendNotificationsApiClient) talks to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// Keeps accounts (with friends and an inbox), leaderboards (each account's best score per
	/// leaderboard id) and each account's stored profile, and answers from them.
	/// </summary>
	public static class GameServerHost
	{
		private static Dictionary<string, ServerAccount> _accounts = new Dictionary<string, ServerAccount>();

		/// <summary>
		/// Leaderboard id, then account id, to score, in the order accounts first posted.
		/// </summary>
		private static Dictionary<string, Dictionary<string, int>> _leaderboards = new Dictionary<string, Dictionary<string, int>>();

		/// <summary>
		/// Account id to the profile (JSON) it stored last.
		/// </summary>
		private static Dictionary<string, string> _profiles = new Dictionary<string, string>();

		private static int _nextAccountId = 1;

		/// <summary>
		/// Forgets every account, message, score and profile.
		/// </summary>
		public static void Reset()
		{
			_accounts.Clear();
			_leaderboards.Clear();
			_profiles.Clear();
			_nextAccountId = 1;
		}

		public static ServerAccount CreateAccount(string displayName, string language, string pictureUrl = "")
		{
			ServerAccount account = new ServerAccount("v" + _nextAccountId++, displayName, language, pictureUrl);
			_accounts[account.Id] = account;
			return account;
		}

		/// <summary>
		/// The account of that display name, or null.
		/// </summary>
		public static ServerAccount FindAccount(string displayName)
		{
			return _accounts.Values.FirstOrDefault((a) => a.DisplayName == displayName);
		}

		/// <summary>
		/// The account of that id, or null (also for a null id).
		/// </summary>
		public static ServerAccount GetAccount(string id)
		{
			ServerAccount account = null;
			if (id != null)
			{
				_accounts.TryGetValue(id, out account);
			}
			return account;
		}

		/// <summary>
		/// Makes the two accounts friends of each other.
		/// </summary>
		public static void AddFriends(string id, string otherId)
		{
			ServerAccount account = GetAccount(id);
			ServerAccount other = GetAccount(otherId);
			if (!account.Friends.Contains(otherId))
			{
				account.Friends.Add(otherId);
				other.Friends.Add(id);
			}
		}

		/// <summary>
		/// Keeps the better of the account's old and new score on that leaderboard. A post from an
		/// unknown account is refused (false).
		/// </summary>
		public static bool PostScore(string leaderboardId, string accountId, int score, bool biggerIsBetter)
		{
			if (GetAccount(accountId) == null)
			{
				return false;
			}
			Dictionary<string, int> scores;
			if (!_leaderboards.TryGetValue(leaderboardId, out scores))
			{
				scores = new Dictionary<string, int>();
				_leaderboards[leaderboardId] = scores;
			}
			int old;
			if (!scores.TryGetValue(accountId, out old) || (biggerIsBetter ? score > old : score < old))
			{
				scores[accountId] = score;
			}
			return true;
		}

		/// <summary>
		/// Stores the account's profile (JSON) in place of the one before; a put from an unknown
		/// account is refused.
		/// </summary>
		public static void PutProfile(string accountId, string profile)
		{
			if (GetAccount(accountId) != null)
			{
				_profiles[accountId] = profile;
			}
		}

		/// <summary>
		/// The profile the account stored last, or null.
		/// </summary>
		public static string GetProfile(string accountId)
		{
			string profile;
			_profiles.TryGetValue(accountId, out profile);
			return profile;
		}

		/// <summary>
		/// The leaderboard's scores, best first (ties keep the order of first posts), with positions
		/// from 1. Empty for a leaderboard nobody posted to.
		/// </summary>
		public static List<ServerRankedScore> GetRankedScores(string leaderboardId, bool biggerIsBetter)
		{
			Dictionary<string, int> scores;
			if (!_leaderboards.TryGetValue(leaderboardId, out scores))
			{
				scores = new Dictionary<string, int>();
			}
			return Rank(scores, biggerIsBetter, (id) => GetAccount(id).Language);
		}

		/// <summary>
		/// Crews ranked on a crew leaderboard: each leaderboard named leaderboardId + "_" + crew id is
		/// one crew's, and the crew's score is the sum of its members' scores there.
		/// </summary>
		public static List<ServerRankedScore> GetRankedCrews(string leaderboardId, bool biggerIsBetter)
		{
			string prefix = leaderboardId + "_";
			Dictionary<string, int> crews = new Dictionary<string, int>();
			foreach (KeyValuePair<string, Dictionary<string, int>> leaderboard in _leaderboards)
			{
				if (leaderboard.Key.StartsWith(prefix, StringComparison.Ordinal))
				{
					crews[leaderboard.Key.Substring(prefix.Length)] = leaderboard.Value.Values.Sum();
				}
			}
			return Rank(crews, biggerIsBetter, (id) => string.Empty);
		}

		private static List<ServerRankedScore> Rank(Dictionary<string, int> scores, bool biggerIsBetter, Func<string, string> language)
		{
			IEnumerable<KeyValuePair<string, int>> sorted = biggerIsBetter
				? scores.OrderByDescending((s) => s.Value)
				: scores.OrderBy((s) => s.Value);
			return sorted.Select((s, i) => new ServerRankedScore(s.Key, s.Value, i + 1, language(s.Key))).ToList();
		}

		/// <summary>
		/// Puts a message in the recipient's inbox; false when the recipient is unknown.
		/// </summary>
		public static bool PostMessage(string recipientId, string type, string title, string message, Hashtable data)
		{
			ServerAccount recipient = GetAccount(recipientId);
			if (recipient == null)
			{
				return false;
			}
			recipient.Inbox.Add(new ServerMessage(type, title, message, data, DateTime.UtcNow));
			return true;
		}

		/// <summary>
		/// Hands over and clears the account's inbox; empty for an unknown account.
		/// </summary>
		public static List<ServerMessage> TakeMessages(string accountId)
		{
			ServerAccount account = GetAccount(accountId);
			if (account == null)
			{
				return new List<ServerMessage>();
			}
			List<ServerMessage> messages = new List<ServerMessage>(account.Inbox);
			account.Inbox.Clear();
			return messages;
		}
	}
}

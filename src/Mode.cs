using System.Collections;
using UnityEngine;

/// <summary>
/// A tournament's scoring. While registered it scores the catches made at its location: biggestFish
/// keeps the best fish length in centimetres, fishCount counts the catches. A score of 0 means no
/// score yet.
/// </summary>
public class Mode
{
	private int _score;
	private int _previousScore;

	public Mode(ModeConfig config)
	{
		Config = config;
	}

	public ModeConfig Config { get; private set; }

	/// <summary>
	/// Set per tournament instance by TournamentFactory.
	/// </summary>
	public int Seed { get; set; }

	public string LocationId { get { return Config.LocationId; } }

	public bool BiggerIsBetter { get { return Config.BiggerIsBetter; } }

	public int GetScore()
	{
		return _score;
	}

	/// <summary>
	/// The score before the last improvement.
	/// </summary>
	public int GetPreviousScore()
	{
		return _previousScore;
	}

	/// <summary>
	/// Takes a score from elsewhere (the leaderboard) as it is.
	/// </summary>
	public void OverwriteScore(int score)
	{
		_score = score;
	}

	public LocalizedText GetDescription()
	{
		return new LocalizedText("txt_mode" + StringUtil.UppercaseFirst(Config.Type.ToString()) + "Descr");
	}

	public GameObject GetIcon()
	{
		return ImageHelper.CreateImage("mode" + StringUtil.UppercaseFirst(Config.Type.ToString()) + "Icon", ImageHelper.FailMode.useDefault);
	}

	public void Register()
	{
		GameEvents.MessageEvent += OnMessage;
	}

	public void Unregister()
	{
		GameEvents.MessageEvent -= OnMessage;
	}

	private void OnMessage(Message m)
	{
		FishEntity fish = m.To as FishEntity;
		if (m is MessageCatchedEntity && fish != null && GameManager.Instance.Config.LocationConfig.Id == LocationId)
		{
			int score = Config.Type == ModeType.fishCount ? _score + 1 : Mathf.RoundToInt(fish.Profile.GetLength());
			if (_score == 0 || (BiggerIsBetter ? score > _score : score < _score))
			{
				_previousScore = _score;
				_score = score;
			}
		}
	}

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "Id", Config.Id },
			{ "Seed", Seed },
			{ "Score", _score },
			{ "PreviousScore", _previousScore }
		};
	}

	/// <summary>
	/// Null when the saved mode id has no valid config.
	/// </summary>
	public static Mode FromJsonData(Hashtable data)
	{
		Mode mode = ModeFactory.Create(Databases.ModeDB.GetModeConfig(JsonUtil.ExtractString(data, "Id", string.Empty, true)));
		if (mode != null)
		{
			mode.Seed = JsonUtil.ExtractInt(data, "Seed", 0);
			mode._score = JsonUtil.ExtractInt(data, "Score", 0);
			mode._previousScore = JsonUtil.ExtractInt(data, "PreviousScore", 0);
		}
		return mode;
	}
}

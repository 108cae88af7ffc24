/*
 * Describes the fish a location session will contain and derives the session's time offset and
 * weather from them. Fish are added one at a time from the location's configs, picked at random or
 * given directly. The special fish then decide the time of day and the weather effect, and the
 * first one that gives a usable value wins. The time offset is computed once and cached.
 */
using System;
using System.Collections.Generic;

public class GameParams {
	
	// List of fishes used in a location
	private List<FishProfile> _fishes = new List<FishProfile>();
	
	// Time Offset based on the fishes Element's times
	private double _timeOffset = double.MinValue;
	
	private GameParams() {
	}
	
	public GameParams(LocationConfig lc) : this() {
		Location = lc;
	}
	
	public IEnumerable<FishProfile> Fishes {
		get { return _fishes; }
	}
	
	public int FishCount {
		get { return _fishes.Count; }
	}
	
	public LocationConfig Location {
		get; private set;
	}
	
	public void AddFish(Rating rating) {
		List<FishConfig> validConfigs = Databases.FishDB.GetAllConfigsForLocation(Location);
		if (validConfigs.Count > 0) {
			// Random.Range with int bounds excludes the upper bound, so 3 configs give index 0, 1
			// or 2.
			AddFish(validConfigs[UnityEngine.Random.Range (0, validConfigs.Count)], rating);
		} else {
			UnityEngine.Debug.LogWarning("Unable to add fish to game params");
		}
	}
	
	public void AddFish(Rarity rarity) {
		List<FishConfig> validConfigs = Databases.FishDB.GetAllConfigsForLocation(Location);
		// Only configs of the requested rarity stay. If none match, a warning is logged and no
		// fish is added.
		validConfigs.RemoveAll(fc => fc.Rarity != rarity );
		if (validConfigs.Count > 0) {
			AddFish(validConfigs[UnityEngine.Random.Range (0, validConfigs.Count)], Rating.None);
		} else {
			UnityEngine.Debug.LogWarning("Unable to add fish to game params");
		}
	}
	
	public void AddFish(FishConfig fc, Rating rating = Rating.None) {
		_fishes.Add(FishFactory.CreateRandomizedFishProfile(fc, rating, 0f));
	}
	
	public TimeOfDay GetTimeOfDay() {
		// Special fish are tried in the order they were added, and the first with a valid time of
		// day wins. With none, Invalid is returned.
		List<FishProfile> specials = _fishes.FindAll(fp => fp.Config.IsSpecial());
		if (specials.Count > 0) {
			foreach (FishProfile fp in specials) {
				TimeOfDay td = fp.Config.Element.GetTimeOfDay();
				if (td != TimeOfDay.Invalid) {
					return td;
				}
			}
		}
		return TimeOfDay.Invalid;
	}
	
	// Time travel happens when at least 1 special fish requires another TimeOfDay than the current one.
	public double GetTimeOffset(DateTime currentTime) {
		if (_timeOffset == double.MinValue) {
			TimeOfDay td = GetTimeOfDay();
			// An Invalid time of day gives an offset of 0, so no time travel happens.
			if (td != TimeOfDay.Invalid) {
				_timeOffset = td.GetDelay(currentTime);
			} else {
				_timeOffset = 0;
			}
		}
		return _timeOffset;
	}
	
	public WeatherEffect GetWeatherEffect() {
		List<FishProfile> specials = _fishes.FindAll(fp => fp.Config.IsSpecial());
		WeatherConfig wc = Databases.WeatherDB.GetConfig(Location.WeatherId);
		foreach (FishProfile fp in specials) {
			WeatherEffect we = fp.Config.Element.GetWeatherEffect(wc);
			// Clear and Invalid effects are skipped. If no special fish gives another effect,
			// Invalid is returned.
			if (we != WeatherEffect.Clear && we != WeatherEffect.Invalid) {
				return we;
			}
		}
		return WeatherEffect.Invalid;
	}
} 

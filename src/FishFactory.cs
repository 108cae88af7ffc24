/*
 * Builds fish GameObjects from prefabs that are loaded from Resources using paths supplied by the
 * FishConfig, and instantiates each one at the origin. A gameplay fish gets a FishProfile through
 * its FishEntity component. A display copy has its entity, collider and rigidbody components
 * stripped. A menu copy is left as loaded. Profiles are either randomized from a weighted rating
 * draw or built from a given scale. The nested FishGeneration converts ratings to scale factors
 * and back, which is how FishProfile recovers a rating. Each creation path logs an error and
 * returns null when the prefab can't be loaded.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class FishFactory
{
	#region Random Generation Utils

	public static FishProfile CreateRandomizedFishProfile(FishConfig config, Rating rating, float lifetime)
	{
		// Rating.None means the rating is drawn from the weighted table instead of fixed by the
		// caller.
		Rating fishRating = rating == Rating.None ? FishGeneration.GetRandomRating() : rating;
		float factor = FishGeneration.GenerateFactorFromRating(fishRating);

		// A zero or negative lifetime, including CreateFish's default of 0, becomes a random value
		// between 180 and 240.
		if (lifetime <= 0)
			lifetime = Random.Range(180f, 240f);

		Timer fishLifetime = new Timer(lifetime);

		// The value bonus always starts at 0 for freshly generated fish.
		return new FishProfile(config, factor, 0f, fishLifetime);
	}

	public static FishProfile CreateFishProfile(FishConfig fishConfig, float scale)
	{
		// No lifetime timer and no value bonus: the scale is used exactly as given.
		return new FishProfile(fishConfig, scale, 0, null);
	}

	private static FishConfig GetFishConfig(string fishId)
	{
		// A null or empty id falls back to a random species id from the fish database.
		if (string.IsNullOrEmpty(fishId))
			return Databases.FishDB.GetFishConfig(Databases.FishDB.GetRandomFishId());

		return Databases.FishDB.GetFishConfig(fishId);
	}

	public static FishEntity CreateFish(FishConfig fishConfig, Rating rating = Rating.None, float lifetime = 0)
	{
		GameObject obj = InstantiateFishPrefab(fishConfig);
		if (obj != null)
		{
			FishProfile profile = CreateRandomizedFishProfile(fishConfig, rating, lifetime);

			FishEntity fish = obj.GetComponent<FishEntity>();
			return fish.Setup(profile);
		}
		else
		{
			Debug.LogError("Could not instantiate fishId: " + fishConfig.Id);
		}
		return null;
	}
	#endregion

	public static FishEntity CreateFish(FishProfile fishProfile)
	{
		GameObject obj = InstantiateFishPrefab(fishProfile.Config);

		if (obj != null)
		{
			FishEntity fish = obj.GetComponent<FishEntity>();
			return fish.Setup(fishProfile);
		}
		else
		{
			Debug.LogError("Could not instantiate fishId: " + fishProfile.Config.Id);
		}
		return null;
	}

	public static GameObject CreateFishVisual(FishConfig fishConfig)
	{
		GameObject fish = InstantiateFishPrefab(fishConfig);
		if (fish != null)
		{
			// Unity's Object.Destroy takes effect at the end of the frame, so these components are
			// still present on the returned object during the current frame.
			Object.Destroy(fish.GetComponent<FishEntity>());

			Collider2D[] cols = fish.GetComponentsInChildren<Collider2D>();
			foreach(Collider2D col in cols)
			{
				Object.Destroy(col);
			}
			Rigidbody2D[] rbs = fish.GetComponentsInChildren<Rigidbody2D>();
			foreach(Rigidbody2D rb in rbs)
			{
				Object.Destroy(rb);
			}
			return fish;
		}
		else
		{
			Debug.LogError("Could not instantiate fishId: " + fishConfig.Id);
		}
		return null;
	}

	/// <summary>
	/// The instance is placed at the origin with no rotation; callers must position it themselves.
	/// </summary>
	private static GameObject InstantiateFishPrefab(FishConfig fishConfig)
	{
		string prefabPath 	= fishConfig.GetPrefabPath();
		GameObject prefab 	= Resources.Load(prefabPath) as GameObject;
		if (prefab != null)
		{
			return Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		}
		return null;
	}

	public static GameObject CreateMenuFishVisual(FishConfig fishConfig)
	{
		GameObject fish = InstantiateMenuFishPrefab(fishConfig);
		if (fish != null)
		{
			return fish;
		}
		else
		{
			Debug.LogError("Could not instantiate fishId: " + fishConfig.Id);
		}
		return null;
	}

	private static GameObject InstantiateMenuFishPrefab(FishConfig fishConfig)
	{
		string prefabPath 	= fishConfig.GetMenuPrefabPath();
		GameObject prefab 	= Resources.Load(prefabPath) as GameObject;
		if (prefab != null)
		{
			return Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		}
		return null;
	}

	#region Randomize Genome
	public static class FishGeneration
	{
		private static WeightedList<Rating> _ratingTable;
		
		/// <summary>
		/// Runs once before first use, so the table is always filled when GetRandomRating picks
		/// from it.
		/// </summary>
		static FishGeneration()
		{
			_ratingTable = new WeightedList<Rating>();
			_ratingTable.Add(Rating.D, 100);
			_ratingTable.Add(Rating.C, 50);
			_ratingTable.Add(Rating.B, 20);
			_ratingTable.Add(Rating.A, 5);
			_ratingTable.Add(Rating.S, 1);
		}

		public static Rating GetRandomRating()
		{
			return _ratingTable.Pick();
		}

		public static float GenerateFactorFromRating(Rating r)
		{
			// For an enum value r, a = r/5 and b = (r+1)/5, both clamped to 0..1, so the factor
			// falls in [1 + r/5, 1 + (r+1)/5]; for r = 2 that is 1.4 to 1.6.
			float a = Mathf.InverseLerp(0, 5, (int) r);
			float b = Mathf.InverseLerp(-1, 4, (int) r);

			return 1 + Mathf.Lerp(a, b, Random.value);
		}

		public static Rating ComputeRatingFromFactor(float scale)
		{
			// Inverse of the mapping above: 5 * (scale - 1), clamped to 0..5, then floored, so
			// scale 1.5 gives 2.5 and rating 2. Scales below 1 give 0 and scales above 2 give 5.
			float r = Mathf.Lerp(0, 5, scale - 1);
			return (Rating) Mathf.FloorToInt(r);
		}
	}
	#endregion
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of a location scene: where the boat floats and the area the fish live in. It reports
/// itself loaded in Start; Setup then fills it with the session's fish.
/// </summary>
[RequireComponent(typeof(LocationWeatherManager))]
public class GameplayLocation : MonoBehaviour
{
	[SerializeField] private Vector2 _boatPosition = Vector2.zero;
	/// <summary>
	/// Corner, width and height of the fish area, all under the surface.
	/// </summary>
	[SerializeField] private Rect _fishArea = new Rect(-10f, -10f, 20f, 8f);

	private List<FishEntity> _fishes = new List<FishEntity>();

	public Vector2 BoatPosition
	{
		get { return _boatPosition; }
	}

	private void Start()
	{
		GameEvents.OnGameplayLocationLoaded(this);
	}

	/// <summary>
	/// Sets the session's weather and spawns each fish of the params at a random point of the fish
	/// area, which the fish then keep to.
	/// </summary>
	public void Setup(GameCameraController camera, GameParams gameParams, LocationConfig lc)
	{
		GetWeatherManager().Setup(gameParams);
		foreach (FishProfile profile in gameParams.Fishes)
		{
			FishEntity fish = FishFactory.CreateFish(profile);
			fish.transform.position = new Vector3(Random.Range(_fishArea.x, _fishArea.x + _fishArea.width), Random.Range(_fishArea.y, _fishArea.y + _fishArea.height), 0f);
			fish.Steering.SetBounds(_fishArea);
			_fishes.Add(fish);
			Message.Send(new MessageFishSpawned(fish, null));
		}
	}

	public LocationWeatherManager GetWeatherManager()
	{
		return GetComponent<LocationWeatherManager>();
	}

	/// <summary>
	/// Removes the fish still there (not yet gone by catch or lifetime) and tells that the location
	/// was left.
	/// </summary>
	public void Leave()
	{
		foreach (FishEntity fish in _fishes)
		{
			if (fish != null)
			{
				Destroy(fish.gameObject);
			}
		}
		_fishes.Clear();
		GameEvents.OnGameplayLocationLeft(this);
	}
}

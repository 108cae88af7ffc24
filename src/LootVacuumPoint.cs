/*
 * Pulls spawned loot with a matching loot id toward this transform and plays particles when it
 * arrives. It subscribes to the game's loot-spawned and paused events only while enabled. Each
 * matching body waits a random delay of 0.1 to 0.4 seconds, then takes this point as its target.
 * Collection emits particles and raises the loot-collected event.
 */
using UnityEngine;

public class LootVacuumPoint : MonoBehaviour 
{
	[SerializeField] private ParticleSystem _particles;
	[SerializeField] private string _lootId = "lootCoin";

	[SerializeField] private float _pullForce = 150f;

	private void OnEnable()
	{
		GameEvents.GamePausedEvent += OnGamePaused;
		GameEvents.LootSpawnedEvent += OnLootSpawned;
	}

	private void OnDisable()
	{
		GameEvents.GamePausedEvent -= OnGamePaused;
		GameEvents.LootSpawnedEvent -= OnLootSpawned;
	}

	public void SetLootId(string lootId)
	{
		_lootId = lootId;
	}

	private void OnLootSpawned(string lootId, MovingBody mb)
	{
		if(_lootId == lootId)
		{
			StartCoroutine(ProcessLootCR(mb));
		}
	}

	private System.Collections.IEnumerator ProcessLootCR(MovingBody mb)
	{
		RealtimeDuration duration = new RealtimeDuration( UnityEngine.Random.Range(0.1f, 0.4f) );
		while(!duration.IsDone())
		{
			yield return null;
		}

		mb.SetTarget(transform, _pullForce, OnLootCollected);
	}

	private void OnGamePaused(bool pause)
	{
		if(_particles != null)
		{
			_particles.Play(true);
		}
	}

	private void OnLootCollected()
	{
		if(_particles != null)
		{
			_particles.Emit(5);
		}

		GameEvents.OnLootCollected(_lootId);
	}
}

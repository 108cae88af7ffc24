using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns X amount of loot that will correspond to the value of the loot
/// </summary>
public class LootSpawner : MonoBehaviour 
{
	[SerializeField] private string _lootId = "lootCoin";

	/// <summary>
	/// Builds a bare GameObject; its transform position is where spawned loot appears.
	/// </summary>
	public static LootSpawner Create(string lootId)
	{
		GameObject go = new GameObject("LootSpawner");
		LootSpawner instance = go.AddComponent<LootSpawner>();
		return instance.Setup(lootId);
	}

	private LootSpawner Setup(string lootId)
	{
		_lootId = lootId;

		return this;
	}

	public void SetLootId(string lootId)
	{
		_lootId = lootId;
	}

	public void Trigger(int amount)
	{
		// Ids outside the supported list spawn nothing and log nothing.
		if(IsSupportedLootId())
		{
			// Find num # to create
			int numItems = Mathf.RoundToInt(Mathf.Sqrt(amount));

			// Create a canvas here - will be destroyed afterward
			MenuCanvas loot_canvas = MenuCanvas.Create(AutoSingleton<PopupManager>.Instance.GetDepth() + 1);

			LootConfig lc = Databases.LootDB.GetLootConfig(_lootId); 
			if(lc.IsValid())
			{
				for(int i=0; i<numItems; ++i)
				{
					LootItemVisual liv = LootItemVisual.Create(_lootId);
					// Hidden until the coroutine positions it, since parenting is deferred by a
					// frame.
					liv.gameObject.SetActive(false);
					loot_canvas.SetAsParent(liv.transform);
					// Setup the ui position/scale/velocity
					ProxyCoroutine.Go(()=>ShowLootCR(loot_canvas, liv, transform.position));
				}
			}
			else
			{
				Debug.LogWarning("Unable to spawn loot : " + _lootId);
			}

			// With no item made, none is left to remove the canvas.
			if(numItems == 0 || !lc.IsValid())
			{
				Destroy(loot_canvas.gameObject);
			}
		}
	}

	private IEnumerator ShowLootCR(MenuCanvas canvas, LootItemVisual liv, Vector3 position)
	{
		// Have to wait a frame or so for the positioning and scaling to take place
		// otherwise it'll spawn at center of screen
		yield return null;

		// The canvas or item may have been destroyed during the wait.
		if(canvas != null && liv != null)
		{
			liv.gameObject.SetActive(true);
			liv.transform.localScale = Vector3.one * 0.25f;
			liv.transform.position = position;
			
			// Add velocity to have the loot apply a "popping" physics feel
			MovingBody mb = liv.gameObject.AddComponent<MovingBody>();
			if (mb != null)
			{
				mb.OnDestroyEvent.AddListener(()=>CheckCanvasState(canvas));
				// Random speed of up to 10 on each axis gives the popping spread.
				mb.Velocity = new Vector2(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(-10f, 10f));
				// Vacuum points with a matching loot id pick the body up from this event.
				GameEvents.OnLootSpawned(_lootId, mb);
			}
		}
	}

	private void CheckCanvasState(MenuCanvas canvas)
	{
		// A count of one means the item being destroyed is the last child, so the shared canvas is
		// removed with it.
		if(canvas != null && canvas.transform.childCount == 1)
		{
			Destroy(canvas.gameObject);		
		}
	}

	private bool IsSupportedLootId()
	{
		return _lootId == LootDatabase.LOOT_CASH_ID 
			|| _lootId == LootDatabase.LOOT_COIN_ID
			|| _lootId == LootDatabase.LOOT_CANDY_ID
			|| _lootId == LootDatabase.LOOT_CANDY_THANKSGIVING_ID
			|| _lootId == LootDatabase.LOOT_CANDY_CHRISTMAS_ID
			|| _lootId == LootDatabase.LOOT_CANDY_VALENTINE_ID
			|| _lootId == LootDatabase.LOOT_CANDY_QUARRY_ID;
	}
}

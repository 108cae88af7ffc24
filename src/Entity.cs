using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Anything of the fishing world that takes part in messages. An enabled entity is live: it is in
/// the list that Message.Send goes through, in the order the entities were enabled.
/// </summary>
public abstract class Entity : MonoBehaviour
{
	private static readonly List<Entity> _liveEntities = new List<Entity>();

	/// <summary>
	/// A copy of the live entities, so the caller may go through it while entities come and go.
	/// </summary>
	public static List<Entity> GetLiveEntities()
	{
		return new List<Entity>(_liveEntities);
	}

	/// <summary>
	/// The x and y of the transform.
	/// </summary>
	public Vector2 Position
	{
		get { return transform.position; }
	}

	private void Awake()
	{
		OnAwake();
	}

	private void Start()
	{
		OnStart();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnEnable()
	{
		_liveEntities.Add(this);
	}

	protected virtual void OnDisable()
	{
		_liveEntities.Remove(this);
	}

	public abstract void OnMessage(Message message);
}

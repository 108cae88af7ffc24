using UnityEngine;

/// <summary>
/// An entity in the water scene: it knows the water surface (y = 0), tells when it crosses it and
/// when its collider touches another entity's.
/// </summary>
public abstract class GameEntity : Entity
{
	protected Transform _transform;
	/// <summary>
	/// The Rigidbody2D found on the object, or null until a subclass adds one.
	/// </summary>
	protected Rigidbody2D _body;

	private bool _wasInWater;

	protected override void OnAwake()
	{
		_transform = transform;
		_body = GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// The side of the surface the entity starts on, so only a real crossing splashes.
	/// </summary>
	protected override void OnStart()
	{
		_wasInWater = IsInWater();
	}

	public bool IsInWater()
	{
		return _transform.position.y < 0f;
	}

	/// <summary>
	/// Sends a MessageSplash when the entity has crossed the surface since the last check, with the
	/// body's velocity (zero without a body).
	/// </summary>
	protected virtual void CheckForSplash()
	{
		bool inWater = IsInWater();
		if (inWater != _wasInWater)
		{
			_wasInWater = inWater;
			MessageSplash.WaterTransition transition = inWater ? MessageSplash.WaterTransition.Enter : MessageSplash.WaterTransition.Exit;
			Message.Send(new MessageSplash(this, null, transition, _body != null ? _body.velocity : Vector2.zero));
		}
	}

	/// <summary>
	/// The other collider may sit on a child of its entity (the hook's point).
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		Entity otherEntity = other.GetComponentInParent<Entity>();
		if (otherEntity != null)
		{
			Message.Send(new MessageEntityCollision(otherEntity, this));
		}
	}
}

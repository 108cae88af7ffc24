using UnityEngine;

/// <summary>
/// The player's boat, made from the equipped boat gear's prefab; the fisher stands at its anchor.
/// </summary>
public class BoatEntity : Entity
{
	[SerializeField] private Transform _fisherAnchor;

	public Transform FisherAnchor
	{
		get { return _fisherAnchor; }
	}

	/// <summary>
	/// Null when no boat gear is given or the gear has no prefab.
	/// </summary>
	public static BoatEntity Create(Gear boatGear, GameplayLocation location)
	{
		GameObject obj = boatGear != null ? boatGear.Instantiate() : null;
		if (obj == null)
		{
			return null;
		}
		obj.transform.position = location.BoatPosition;
		return obj.GetComponent<BoatEntity>();
	}

	public override void OnMessage(Message message)
	{
	}
}

using UnityEngine;

/// <summary>
/// The camera that takes the catch picture, framed on the fisher.
/// </summary>
[RequireComponent(typeof(Camera))]
public class PictureCamera : MonoBehaviour
{
	public void AdjustToFisherPosition(Vector3 position)
	{
		transform.position = new Vector3(position.x, position.y, transform.position.z);
	}
}

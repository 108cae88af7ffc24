using UnityEngine;

/// <summary>
/// The gameplay camera: it keeps its target (the fisher) in the middle of the view.
/// </summary>
[RequireComponent(typeof(Camera))]
public class GameCameraController : MonoBehaviour
{
	private Transform _target;

	public Camera GetCamera()
	{
		return GetComponent<Camera>();
	}

	public void SetTarget(Transform target)
	{
		_target = target;
	}

	private void LateUpdate()
	{
		if (_target != null)
		{
			transform.position = new Vector3(_target.position.x, _target.position.y, transform.position.z);
		}
	}
}

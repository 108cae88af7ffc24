using UnityEngine;

/// <summary>
/// The camera that draws the menus: MenuCanvas looks for the object named CameraGUI and gives its
/// canvases this camera.
/// </summary>
[RequireComponent(typeof(Camera))]
public class CameraGUI : MonoBehaviour
{
	private Camera _camera;

	public Camera Camera
	{
		get
		{
			if (_camera == null)
			{
				_camera = GetComponent<Camera>();
			}
			return _camera;
		}
	}
}

// Stands in for the Unity engine's Camera: its settings, and an orthographic view of a screen of
// pixelWidth by pixelHeight pixels centred on the camera; nothing is rendered. Not the real engine.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }

		/// <summary>
		/// Half the view's height, in world units.
		/// </summary>
		public float orthographicSize { get; set; } = 5f;

		public int pixelWidth { get { return 1280; } }

		public int pixelHeight { get { return 720; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2f * orthographicSize / pixelHeight;
			return new Vector3(transform.position.x + (position.x - pixelWidth / 2f) * unitsPerPixel, transform.position.y + (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
		}
	}
}

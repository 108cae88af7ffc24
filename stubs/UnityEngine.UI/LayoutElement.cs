// Stands in for the Unity engine's LayoutElement: its sizes; there is no layout pass. Not the real
// engine.
namespace UnityEngine.UI
{
	public class LayoutElement : MonoBehaviour
	{
		public float minWidth { get; set; }
		public float minHeight { get; set; }
		public float preferredWidth { get; set; }
		public float preferredHeight { get; set; }
	}
}

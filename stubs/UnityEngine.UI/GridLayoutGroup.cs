// Stands in for the Unity engine's GridLayoutGroup: its settings; there is no layout pass. Not the
// real engine.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : MonoBehaviour
	{
		public enum Axis
		{
			Horizontal,
			Vertical
		}

		public enum Constraint
		{
			Flexible,
			FixedColumnCount,
			FixedRowCount
		}

		public Axis startAxis { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; }
		public Vector2 cellSize { get; set; }
	}
}

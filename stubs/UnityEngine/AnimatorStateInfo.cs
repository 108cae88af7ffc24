// Stands in for the Unity engine's AnimatorStateInfo: with no controller there is no named state.
// Not the real engine.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public bool IsName(string name)
		{
			return false;
		}
	}
}

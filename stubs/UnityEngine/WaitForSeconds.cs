// Stands in for the Unity engine's WaitForSeconds: a coroutine yielding it resumes after that much
// game time. Not the real engine.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}

		internal float Seconds { get; private set; }
	}
}

// Stands in for the Unity engine's ParticleSystem: it counts what it plays and emits; nothing is
// drawn. Not the real engine.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public int particleCount { get; private set; }

		public void Play(bool withChildren = true)
		{
			isPlaying = true;
		}

		public void Emit(int count)
		{
			particleCount += count;
		}
	}
}

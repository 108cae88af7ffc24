// Stands in for the Unity engine's ParticleSystem: it counts what it emits; nothing is played or
// drawn. Not the real engine.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public int particleCount { get; private set; }

		public void Play(bool withChildren = true)
		{
		}

		public void Emit(int count)
		{
			particleCount += count;
		}
	}
}

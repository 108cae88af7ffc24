// Stands in for the Unity engine's TextAsset: a text file loaded from Resources. Not the real engine.
namespace UnityEngine
{
	public sealed class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}
}

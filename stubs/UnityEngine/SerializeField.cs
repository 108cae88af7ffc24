// Stands in for the Unity engine's SerializeField: a private field that scenes, prefabs and
// Instantiate set and copy. Not the real engine.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

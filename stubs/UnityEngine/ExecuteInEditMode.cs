// Stands in for the Unity engine's ExecuteInEditMode; there is no editor, so it changes nothing. Not
// the real engine.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}

// Stands in for the Unity engine's RequireComponent: AddComponent adds the named components first.
// Not the real engine.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		private readonly Type[] _types;

		public RequireComponent(Type requiredComponent)
		{
			_types = new Type[] { requiredComponent };
		}

		internal Type[] Types()
		{
			return _types;
		}
	}
}

// Stands in for the obfuscator's Skip attribute, which marks a class to leave unrenamed; there is no
// obfuscation here. Not the real tool.
using System;

namespace Beebyte.Obfuscator
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class SkipAttribute : Attribute
	{
	}
}

// Stand-in for Unity's [RuntimeInitializeOnLoadMethod] attribute.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
	}
}

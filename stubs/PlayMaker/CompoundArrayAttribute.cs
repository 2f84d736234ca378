// Stand-in for PlayMaker's CompoundArray attribute (editor metadata only).
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Field)]
	public class CompoundArrayAttribute : Attribute
	{
		public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName)
		{
		}
	}
}

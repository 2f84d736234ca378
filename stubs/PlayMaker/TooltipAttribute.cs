// Stand-in for PlayMaker's Tooltip attribute (editor metadata only).
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.All)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}
}

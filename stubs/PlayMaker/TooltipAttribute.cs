// Stand-in for PlayMaker's Tooltip attribute (editor metadata only); inside the actions' namespace it wins over UnityEngine's.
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

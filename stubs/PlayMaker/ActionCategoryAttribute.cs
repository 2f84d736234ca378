// Stand-in for PlayMaker's ActionCategory attribute (editor metadata only).
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category)
		{
		}

		public ActionCategoryAttribute(string category)
		{
		}
	}
}
